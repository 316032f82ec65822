/*
 * Spawns one Rock at SpawnRpos after spawnIntervalR seconds and pushes it left with an impulse of
 * shootSpeed.
 */
using System.Collections;
using UnityEngine;

public class BonTakotsushoot : MonoBehaviour
{
    public float spawnIntervalR = 0.1f;
    public GameObject Rock;
    public GameObject SpawnRpos;

    public float shootSpeed = 3f;
    Vector2 bulletDirection;

    void Start()
    {
        StartCoroutine(SpawnObject());
    }

    IEnumerator SpawnObject()
    {
        // The coroutine has no loop, so one rock is spawned per Start.
        yield return new WaitForSeconds(spawnIntervalR);

        //Transform.positionがVector3なので表示されるのに必要なz座標まで算出される
        //それによって今回のオブジェクトは3Dの世界に生成される
        //Vector2にキャストすることでz座標を捨て、生成される位置をスポーンポイントとして設定したオブジェクトで上書きする

        Vector2 SpawnPos_R = (Vector2)SpawnRpos.GetComponent<Transform>().position;
        GameObject LG_0 = Instantiate(Rock);
        // Assigning the Vector2 gives z 0, so the rock lands on the z = 0 plane whatever the spawn
        // point's z is.
        LG_0.transform.position = SpawnPos_R;

        bulletDirection = new Vector2(-1f, 0);
        LG_0.GetComponent<Rigidbody2D>().AddForce(bulletDirection * shootSpeed, ForceMode2D.Impulse);
    }
    void wait()
    {

    }
}
