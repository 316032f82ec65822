/*
 * Handles hits on the boss's second form. Each bullet hit first rolls an item drop, then applies 5
 * or 20 damage through the AlfredHpSlider on hpSlider. Delay and Damagetime let the damage sound
 * play at most once per 0.1-second window.
 */
using UnityEngine;
using UnityEngine.UI;
public class AlfredSecond : MonoBehaviour
{
    public Slider hpSlider;
    public GameObject alfredSecond;
    Animator anime;
    public GameObject recoveryItem;
    public GameObject arcmarine;
    private int itemRandom;
    int random;

    [SerializeField]
    ADXSESound SESound;
    float Damagetime = 0;
    bool Delay = false; //SEの再生間隔用

    void Start ()
    {
        anime = alfredSecond.GetComponent<Animator>();
    }

    void Update ()
    {
        if (Delay)
        {
            Damagetime += Time.deltaTime;
        }
        // After 0.1 s of Delay both values reset, so hits at 0.00 s and 0.05 s give one sound and
        // a hit at 0.15 s gives a second.
        if (Damagetime >= 0.1)
        {
            Delay = false;
            Damagetime = 0;
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Bullet")
        {
            Itemdrop();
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
            Itemdrop();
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
    /// A charge bullet arriving as a trigger still costs 20 HP and rolls a drop, but is not
    /// destroyed here.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        //弾に当たったら
        if (collision.gameObject.tag == "ChargeBullet")
        {
            Itemdrop();
            hpSlider.GetComponent<AlfredHpSlider>().Hit(20);
            if (!Delay)
            {
                SESound.Play("EnemyDamage");
                Delay = true;
            }
        }
    }

    public void Itemdrop()//アイテムドロップメソッド
    {
        //10パーセントの確率でアイテムが出現

        random = Random.Range(0, 101);
        Debug.Log("random =" + random);

        // Random.Range with int arguments excludes the upper bound, so random is 0 to 100. Values
        // 0 through 10 pass: 11 of 101 outcomes, about 10.9%.
        if (random <= 10)
        {

            // The result is 0 or 1 with equal odds, choosing the recovery item or arcmarine.
            itemRandom = Random.Range(0, 2);
            Debug.Log("itemR =" + itemRandom);
            if (itemRandom == 0)
            {
                // The copy is activated explicitly, so the template object can stay inactive in
                // the scene.
                Instantiate(recoveryItem, transform.position, Quaternion.identity).gameObject.SetActive(true);
            }
            else if (itemRandom == 1)
            {
                Instantiate(arcmarine, transform.position, Quaternion.identity).gameObject.SetActive(true);
            }
        }
    }
}
