/*
 * Expands this object's CircleCollider2D as an explosion. The radius grows by speed per second up
 * to a limit taken from the particle's start size. The object is destroyed 0.8 seconds after
 * reaching that limit.
 */
using UnityEngine;

public class ChargeShotOver : MonoBehaviour
{
    CircleCollider2D newCollider2D;

    public float maxRadius;             //爆発弾の最大範囲
    private float nowRadius;            //爆発弾のこの瞬間の範囲
    private bool destroyFlag;           //爆発弾が消えるときの処理を判定するフラグ
    public ParticleSystem particle;     //爆発エフェクト
    public float speed;                 //広がる速さ
    private float destoryTime;          //爆発弾が消えるまでの時間
    // Start is called before the first frame update
    void Start()
    {
        newCollider2D = GetComponent<CircleCollider2D>();
        nowRadius = newCollider2D.radius;
        // This overrides the inspector value: a start size of 5 gives a maximum radius of 2.
        maxRadius = particle.GetComponent<ParticleSystem>().startSize * 0.4f;
    }

    // Update is called once per frame
    void Update()
    {

        //当たり判定すれに範囲が広がっていく「爆発の表現」
        if (nowRadius <= maxRadius)
        {
            nowRadius += Time.deltaTime * speed;
            newCollider2D.radius = nowRadius;
        }
        else
        {
            // The last growth step can overshoot, so the radius is clamped back to the limit.
            newCollider2D.radius = maxRadius;
            destroyFlag = true;
        }

        //爆発の範囲が最大に到達している場合、0.8秒後に爆発弾が消える
        if (destroyFlag == true)
        {
            destoryTime += Time.deltaTime;
            if (destoryTime >= 0.8f)
            {
                Destroy(gameObject);
            }
        }




    }
}
