/*
 * Drives the first form of a boss. Bullet collisions apply damage through the AlfredHpSlider on
 * hpSlider. Update reads the slider back each frame, and once it reaches zero it moves the death
 * particle here and shows it, destroys alfred after 0.2 seconds and activates alfredSecond. The
 * Delay flag and Damagetime counter let the damage sound play at most once per 0.1-second window.
 */
using UnityEngine;
using UnityEngine.UI;
public class Alfred : MonoBehaviour
{
    public Slider hpSlider;
    float alfredHp;
    public GameObject alfred;
    Animator anime;
    public GameObject deadthParticle;
    public GameObject alfredSecond;//2回目

    [SerializeField]
    ADXSESound SESound;
    float Damagetime = 0;
    bool Delay = false; //SEの再生間隔用

    void Start ()
    {
        anime = alfred.GetComponent<Animator>();
    }

    void Update ()
    {
        // HP is not stored here; the slider holds it, so damage applied by AlfredHpSlider.Hit is
        // seen on the next frame.
        alfredHp = hpSlider.value;
        if(alfredHp <= 0)
		{
            deadthParticle.transform.position = this.transform.position;
            deadthParticle.SetActive(true);
            Destroy(alfred.gameObject, 0.2f);
            alfredSecond.SetActive(true);
        }

        if(Delay)
        {
            Damagetime += Time.deltaTime;
        }
        // Damagetime only grows while Delay is set, and both reset after 0.1 s. Example: hits at
        // 0.00 s and 0.05 s play one sound, and a hit at 0.12 s plays another.
        if(Damagetime >= 0.1)
        {
            Delay = false;
            Damagetime = 0;
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // A normal bullet costs 5 HP and a charge bullet 20; both are destroyed on impact.
        if (collision.gameObject.tag == "Bullet")
        {
            hpSlider.GetComponent<AlfredHpSlider>().Hit(5);
            Destroy(collision.gameObject);
            if (!Delay)
            {
                SESound.Play("EnemyDamage");
                Delay = true;
            }
        }

        if (collision.gameObject.tag == "ChargeBullet")
        {
            hpSlider.GetComponent<AlfredHpSlider>().Hit(20);
            Destroy(collision.gameObject);
            if (!Delay)
            {
                SESound.Play("EnemyDamage");
                Delay = true;
            }
        }
    }

        /// <summary>
        /// A charge bullet entering this trigger costs 20 HP but is not destroyed here, unlike in
        /// the collision path.
        /// </summary>
        void OnTriggerEnter2D(Collider2D collision)
    {
        //弾に当たったら
        if (collision.gameObject.tag == "ChargeBullet")
        {
            hpSlider.GetComponent<AlfredHpSlider>().Hit(20);
            if (!Delay)
            {
                SESound.Play("EnemyDamage");
                Delay = true;
            }
        }
    }
}
