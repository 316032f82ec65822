/*
 * Handles damage to an enemy whose health lives in a UI Slider. Bullet hits set the Animator's
 * "HIT" trigger and, unless its "Muteki" bool is true, pass a damage amount to BonTakoHP.Hit on
 * the slider's object. Update reads the slider back each frame; once it is zero or below, the tako
 * object is destroyed 0.2 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class TakoTsuboHit : MonoBehaviour
{
    public Slider hpSlider;

    public float takoHp;
    public GameObject tako;
    private Animator anime;

    bool muteki = true;
    private float timeSpentInvincible;
    private bool isInvincible;

    public GameObject bonTako;

    float time = 0;
    private bool test;

    private float Damagetime = 0;
    bool Delay;

    [SerializeField]
    private ADXSESound SESound;

    // Start is called before the first frame update
    void Start()
    {
        anime = tako.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        //HP代入
        takoHp = hpSlider.value;

        //タコつぼのHPが0になったら
        if (takoHp <= 0)
        {
            // The flag is never cleared, so the timer keeps running even if the slider value rises
            // again.
            test = true;
            
        }

        if (test == true)
        {
            time += Time.deltaTime;
        }
        if(time >= 0.2)
        {
            Destroy(tako.gameObject);
        }

        // Delay opens a 0.1 second window in which further hits still deal damage but play no
        // "EnemyDamage" sound.
        if(Delay == true)
        {
            Damagetime += Time.deltaTime;
        }

        if(Damagetime >= 0.1)
        {
            Delay = false;
            Damagetime = 0;
        }

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        //子ダコにあたったら
        if (collision.gameObject.tag == "Bullet")
        {
            // The trigger is set before the invincibility check, so the hit animation plays even
            // when no damage is dealt.
            anime.SetTrigger("HIT");

            if (anime.GetBool("Muteki") == true)
            {
                return;
            }
            // On the solid collider a "Bullet" deals 5 and a "ChargeBullet" 20, and the bullet
            // object is destroyed.
            hpSlider.GetComponent<BonTakoHP>().Hit(5);
            Destroy(collision.gameObject);

            if (Delay == false)
            {
                SESound.Play("EnemyDamage");
                Delay = true;
            }
        }

        if (collision.gameObject.tag == "ChargeBullet")
        {
            anime.SetTrigger("HIT");

            if (anime.GetBool("Muteki") == true)
            {
                return;
            }
            hpSlider.GetComponent<BonTakoHP>().Hit(20);
            Destroy(collision.gameObject);

            if (Delay == false)
            {
                SESound.Play("EnemyDamage");
                Delay = true;
            }
        }


    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        //チャージ弾にあたったら
        if (collision.gameObject.tag == "ChargeBullet")
        {
            anime.SetTrigger("HIT");

            if (anime.GetBool("Muteki") == true)
            {
                return;
            }
            // A charge bullet reaching a trigger collider deals 20 but is not destroyed here.
            hpSlider.GetComponent<BonTakoHP>().Hit(20);

            if (Delay == false)
            {
                SESound.Play("EnemyDamage");
                Delay = true;
            }
        }

    }

}
