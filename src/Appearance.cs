/*
 * Spawns a regular enemy and owns its health. The enemy is child 0 of this object, and its own
 * child 0 is the hit area carrying EnemyHP. When the player enters this trigger, the enemy is
 * moved to the spawner, its hit area's HP is refreshed and it is shown, unless dead is set. Hits
 * reported through hit subtract the bullet's attackPoint. At zero, an effect, a sound and possibly
 * an item are spawned, and the enemy is hidden for good.
 */
using UnityEngine;
using UnityEngine.UI;

public class Appearance : MonoBehaviour
{
    GameObject enemyPrefab;     //インスペクター上で設定した子のオブジェクト(敵の体力)
    GameObject enemyDisappir;   //ai_tako1(親)
    GameObject hitArea;         //インスペクター上で設定した当たり判定パーツ(弾が当たった)
    public int enemyHP = 1;
    public GameObject itemObject;
    public GameObject EffectObject;
    public bool enemyStartCreate = false;//最初から生成するかどうかのフラグ。
    private bool enemyAttack;
    public bool dead;
    [SerializeField]
    ADXSESound SEsound;
    int randam;

    // Start is called before the first frame update
    void Start()
    {
        enemyPrefab = transform.GetChild(0).gameObject;
        enemyDisappir = this.gameObject;
        hitArea = enemyPrefab.transform.GetChild(0).gameObject;
        hitArea.GetComponent<EnemyHP>().enemyHP = enemyHP; //敵の体力をセットする
        if (!enemyStartCreate)
        {
            enemyPrefab.SetActive(false);//プレハブを非表示にする
        }
    }

    void OnTriggerEnter2D(Collider2D shoutotu)
    {
        if (shoutotu.gameObject.CompareTag("Player"))
        {
            // Only an inactive enemy that has not been killed respawns; an active one keeps its
            // position.
            if (!enemyPrefab.gameObject.activeInHierarchy)
            {
                if (!dead)
                {
                    enemyPrefab.transform.position = transform.position;
                    hitArea.GetComponent<EnemyHP>().enemyHP = enemyHP; //敵の体力をセットする
                    enemyPrefab.SetActive(true);
                }

            }
        }
    }

    //以下被弾処理
    public void hit(Collider2D c)//敵の当たり判定のオブジェクトと接触した際に実行されるメソッド。引数として敵の当たり判定のオブジェクトが渡される。
    {
        // Only colliders on the layer named Bullet count, and they must carry NormalBullet, whose
        // attackPoint is the damage.
        if (LayerMask.LayerToName(c.gameObject.layer) == "Bullet")
        {
            NormalBullet n_bullet = c.GetComponent<NormalBullet>();
            // Damage lowers this component's enemyHP, so a later respawn copies the reduced value
            // into the hit area, not the starting one.
            enemyHP -= n_bullet.attackPoint;

            if (enemyHP <= 0)
            {
                randam = Random.Range(0, 101);
                Instantiate(EffectObject, enemyPrefab.transform.position, Quaternion.identity);
                SEsound.Play("syometsu");

                if (itemObject != null)
                {
                    // randam runs 0 to 100, so values 20 through 100 drop the item: 81 of 101
                    // outcomes, about 80%.
                    if (randam >= 20)
                    {
                        Instantiate(itemObject, enemyPrefab.transform.position, Quaternion.identity);
                    }
                }
                
                // dead blocks respawning both here and in Disappir.
                dead = true;
                enemyPrefab.SetActive(false);
                // The bullet is only destroyed here when it lands the killing blow.
                c.GetComponent<NormalBullet>().DestroyThisObject();
            }
        }
    }
}
