/*
 * Handles a boss's body. Each bullet hit plays the Hit animation trigger, rolls an item drop and
 * applies damage through the UmoleBotsHpSlider on hpSlider. Update mirrors the slider's value into
 * UmoleHp and destroys Umole once it reaches zero. Delay and Damagetime let the damage sound play
 * at most once per 0.1-second window.
 */
using UnityEngine;
using UnityEngine.UI;
public class UmoleBots : MonoBehaviour
{
    public Slider hpSlider;
    public float UmoleHp;
    public GameObject Umole;
    Animator anime;
    public GameObject recoveryItem;
    public GameObject arcmarine;

    [SerializeField]
    ADXSESound SESound;
    private int itemRandom;
    int random;

    float Damagetime = 0;
    bool Delay = false; //SEの再生間隔用

    // Start is called before the first frame update

    void Start ()
    {
        anime = Umole.GetComponent<Animator>();
    }

    void Update ()
    {
        // The slider is the source of HP; UmoleHp is only a copy refreshed each frame.
        UmoleHp = hpSlider.value;

        if(UmoleHp <= 0)
		{
            Destroy(Umole.gameObject);
		}

        if (Delay)
        {
            Damagetime += Time.deltaTime;
        }
        // Example: hits at 0.00 s and 0.05 s give one sound. After 0.1 s of Delay both values
        // reset, and the next hit sounds again.
        if (Damagetime >= 0.1)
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
            anime.SetTrigger("Hit");
            Itemdrop();
            hpSlider.GetComponent<UmoleBotsHpSlider>().Hit(5);
            Destroy(collision.gameObject);
            if (!Delay)
            {
                SESound.Play("EnemyDamage");
                Delay = true;
            }

        }

        if (collision.gameObject.tag == "ChargeBullet")
        {
            anime.SetTrigger("Hit");
            Itemdrop();
            hpSlider.GetComponent<UmoleBotsHpSlider>().Hit(20);
            Destroy(collision.gameObject);
            if (!Delay)
            {
                SESound.Play("EnemyDamage");
                Delay = true;
            }

        }

    }
    /// <summary>
    /// A charge bullet entering as a trigger still animates, rolls a drop and costs 20 HP, but is
    /// left in place.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        //弾に当たったら
        if (collision.gameObject.tag == "ChargeBullet")
        {
            anime.SetTrigger("Hit");
            Itemdrop();
            hpSlider.GetComponent<UmoleBotsHpSlider>().Hit(20);
            if (!Delay)
            {
                SESound.Play("EnemyDamage");
                Delay = true;
            }

        }
    }
    public void Itemdrop()//アイテムドロップメソッド
    {
        //20パーセントの確率でアイテムが出現
        random = Random.Range(0, 101);
        Debug.Log("random =" + random);
        // random runs 0 to 100 inclusive, so values 0 through 20 pass: 21 of 101 outcomes, about
        // 20.8%.
        if (random <= 20)
        {
            // The result is 0 or 1 with equal odds, choosing the recovery item or arcmarine. Each
            // copy is activated, so an inactive template works.
            itemRandom = Random.Range(0, 2);
            Debug.Log("itemR =" + itemRandom);
            if (itemRandom == 0)
            {
                Instantiate(recoveryItem, transform.position, Quaternion.identity).gameObject.SetActive(true);
            }
            else if (itemRandom == 1)
            {
                Instantiate(arcmarine, transform.position, Quaternion.identity).gameObject.SetActive(true);
            }
        }
    }
}
