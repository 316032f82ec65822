/*
 * Tracks two stage medals as counters that start at 1. The first frame the player's Deathblow is
 * true drops hissatumedal to 0, and the first frame PlayerHp.Damage is true drops damagemedal to
 * 0.
 */
using UnityEngine;
using UnityEngine.UI;


public class Medal : MonoBehaviour
{
    public GameObject Score_Obj; //得点UIのオブジェクト

    [SerializeField]
    public int clearmedal = 1;
    public int damagemedal = 1;
    public int hissatumedal = 1;

    public PlayerController playerController;

    /// <summary>
    /// Laser and DamageMedal latch after the first drop, so each counter is lowered at most once.
    /// </summary>
    bool Laser = false; //必殺技フラグ

    public PlayerHp playerHp; //プレイヤー体力のスクリプト

    bool DamageMedal = false; //被ダメージフラグ
    
    void Start()
    {
        
    }

    void Update()
    {
        //プレイヤーが必殺技を使ったら必殺技メダルを消す
        if (!Laser)
        {
            if (playerController.Deathblow && hissatumedal == 1)
            {
                hissatumedal--;
                Laser = true;
            }
        }

        //プレイヤーが被ダメージしたら被ダメージ0メダルを消す
        if (!DamageMedal)
        {
            if (playerHp.Damage == true && damagemedal == 1)
            {
                damagemedal--;
                DamageMedal = true;
            }
        }
    }
}
