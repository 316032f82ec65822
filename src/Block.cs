/*
 * Breakable block that loses HP to bullets entering its trigger and steps its Animator through
 * crack stages by quarters of the starting HP. At zero or below it plays a break sound, spawns
 * effectObject, hides itself and destroys the hitting bullet.
 */
using UnityEngine;

public class Block : MonoBehaviour
{
    public int blockHP = 3;
    float Blockcount;
    Animator anim;
    int blockHPNow;
    float time;
    float time2;
    [SerializeField] private GameObject effectObject;

    [SerializeField] private ADXSESound SE_sound;
    // Start is called before the first frame update
    void Start()
    {
        Blockcount = 0.0f;
        anim = gameObject.GetComponent<Animator>();
        anim.SetFloat("Speed", 0.0f);
        time = 0f;
        time2 = 0f;
        blockHPNow = blockHP;
    }


    void Update()
    {
    }



    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (LayerMask.LayerToName(collision.gameObject.layer) == "Bullet")
        {
            NormalBullet normalBullet = collision.gameObject.GetComponent<NormalBullet>();
            // attackPoint is subtracted with no lower clamp, so HP can drop below zero and still
            // reach the break branch.
            blockHPNow -= normalBullet.attackPoint;

            SE_sound.Play("BlockHit");
        }
        // The stage checks run on every trigger entry and use float division; with blockHP 3, HP 3
        // plays the first stage, 2 the second, 1 the third, and 0 or less the break.
        if (blockHP / 4f * 3 < blockHPNow)
        {
            anim.SetFloat("Speed", 1f); //animation再生
            anim.SetBool("Reset", true);
        }
        else if (blockHP / 4f * 2 < blockHPNow)
        {
            anim.SetBool("Reset", false);
            anim.SetBool("Broken", true);
            anim.SetFloat("Speed2", 1.0f);
            
        }
        else if (blockHP / 4f < blockHPNow)
        {
            anim.SetFloat("Speed3", 1f);
            anim.SetBool("Finish", true);
        }
        else if (blockHPNow <= 0)
        {
            SE_sound.Play("BlockBreak");
            Instantiate(effectObject, transform.position + new Vector3(0, 0, 0), Quaternion.identity);
            gameObject.SetActive(false);
            collision.gameObject.GetComponent<NormalBullet>().DestroyThisObject();
        }
    }
}
