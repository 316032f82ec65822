using UnityEngine;

/// <summary>
/// Straight bullet that destroys itself on its first collision or after lifeTime seconds.
/// </summary>
public class NormalBullet : MonoBehaviour
{
    public float moveSpeed = 0.3f; //移動速度
    public float lifeTime = 1f; //生存時間
    public int attackPoint = 1; //攻撃力
    public bool ChargeShotBullet; //爆発弾かどうか
    public GameObject destroyEffect; //爆発エフェクト
    // Start is called before the first frame update
    void Start()
    {
        // Runs even after an earlier hit has already destroyed the object, since Invoke is
        // cancelled with it.
        Invoke("DestroyThisObject", lifeTime);
    }

    // Update is called once per frame
    void Update()
    {
        // Moves moveSpeed per frame along local x, so the speed depends on frame rate.
        transform.Translate(moveSpeed, 0f, 0f);
    }

    public void DestroyThisObject()
    {
        if (destroyEffect != null)
        {
            // Effect spawns on every removal, timeouts included.
            Instantiate(destroyEffect, transform.position, transform.rotation);
        }
        Destroy(gameObject);
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        DestroyThisObject();
    }
}
