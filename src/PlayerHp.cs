/*
 * Handles the player's pickups and damage by calling the HpManager on canvas. Trigger contacts
 * heal on recovery items, raise the maximum on max-HP items, deal damage on enemy attack areas and
 * take all remaining hp on dead zones. Solid collisions with enemy attack areas also deal damage.
 * After a hit, muteki blocks further AddDamage calls until mutekiTime seconds have passed in
 * Update.
 */
using UnityEngine;

public class PlayerHp : MonoBehaviour
{
    public Canvas canvas;
    public Animator anim;
    public float mutekiTime=5;
    public bool muteki;
    public float mutekiNowTime;
    public bool Damage;
    [SerializeField] 
    private ADXSESound SE_sound;
    // Start is called before the first frame update
    void Start()
    {
        muteki = false;
        anim.SetBool("Damage", false);
    }

    // Update is called once per frame
    void Update()
    {
        if (muteki == true)
        {
            mutekiNowTime += Time.deltaTime;
            // Example: with mutekiTime 5, the flag clears on the first frame after 5 seconds and
            // the timer restarts from 0.
            if (mutekiNowTime > mutekiTime)
            {
                muteki = false;
                anim.SetBool("Damage", false);
                mutekiNowTime = 0;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        //衝突したObjectのTagがRecovery区画なら
        if (collision.gameObject.CompareTag("RecoveryItem"))
        {
            //HpManagerのRecovery関数を実行させ
            canvas.gameObject.GetComponent<HpManager>().Recovery();
            SE_sound.Play("PlayerRecovery");
            //指定したゲームオブジェクトを削除する
            Destroy(collision.gameObject);
        }

        if (collision.gameObject.CompareTag("MaxHpUpItem"))
        {
            canvas.gameObject.GetComponent<HpManager>().MaxHpUp();
            //指定したゲームオブジェクトを削除する
            Destroy(collision.gameObject);
        }

        if (collision.gameObject.CompareTag("EnemyAttackArea"))
        {
            AddDamage(collision.gameObject);
        }

        if (collision.gameObject.CompareTag("DeadZone"))
        {
            // Passing the current hp as the damage drops hp to exactly zero, without going through
            // the muteki check in AddDamage.
            canvas.gameObject.GetComponent<HpManager>().Hit(canvas.gameObject.GetComponent<HpManager>().hp);
            SE_sound.Play("PlayerDamage");
        }

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.CompareTag("EnemyAttackArea"))
        {
            AddDamage(collision.gameObject);
        }
    }

    private void AddDamage(GameObject obj)
    {
        if(muteki==false)
        {
            muteki = true;
            mutekiNowTime = 0;
            // The damage amount comes from the EnemyAttackPoint component on the touching object.
            canvas.gameObject.GetComponent<HpManager>().Hit(obj.GetComponent<EnemyAttackPoint>().attackPoint);
            anim.SetBool("Damage", true);
            Damage = true;
        }
    }

    public void DameageAnimeEnd()
    {
        anim.SetBool("Damage", false);
    }

}
