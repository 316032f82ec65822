using UnityEngine;

/// <summary>
/// Hit area relay: passes every trigger entry to Appearance on its grandparent.
/// </summary>
public class EnemyHP : MonoBehaviour
{
    public float enemyHP = 1;

    public bool PlayerHit; //プレイヤーに当たったら発動。(一応残してある)

    private GameObject enemyTarget; //敵本体のゲームオブジェクト

    // Start is called before the first frame update
    void Start()
    {
        //あたり判定の位置ににいるので親をターゲットに。
        enemyTarget = transform.parent.gameObject.transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Passed without filtering; Appearance checks the layer.
        enemyTarget.GetComponent<Appearance>().hit(collision); //敵のhitメソッドに弾の当たり判定を通知する
    }
    void OnTriggerExit2D(Collider2D other)
    {
        PlayerHit = false;
    }
}
