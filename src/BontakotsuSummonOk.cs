/*
 * Spawns one Oku at SpawnRpos after spawnIntervalR seconds and pushes it left with an impulse of
 * shootSpeed.
 */
using System.Collections;
using UnityEngine;

public class BontakotsuSummonOk : MonoBehaviour
{
    public float spawnIntervalR = 0.1f;
    public GameObject Oku;
    public GameObject SpawnRpos;

    public float shootSpeed = 3f;
    Vector2 bulletDirection;

    void Start()
    {
        StartCoroutine(SpawnOk());
    }

    IEnumerator SpawnOk()
    {
        // The coroutine has no loop, so one object is spawned per Start.
        yield return new WaitForSeconds(spawnIntervalR);

        //Transform.positionがVector3なので表示されるのに必要なz座標まで算出される
        //それによって今回のオブジェクトは3Dの世界に生成される
        //Vector2にキャストすることでz座標を捨て、生成される位置をスポーンポイントとして設定したオブジェクトで上書きする

        Vector2 SpawnPos = (Vector2)SpawnRpos.GetComponent<Transform>().position;
        GameObject OG_0 = Instantiate(Oku);
        // Assigning the Vector2 gives z 0, so the object lands on the z = 0 plane.
        OG_0.transform.position = SpawnPos;

        bulletDirection = new Vector2(-1f, 0);
        OG_0.GetComponent<Rigidbody2D>().AddForce(bulletDirection * shootSpeed, ForceMode2D.Impulse);
    }
    void wait()
    {

    }
}
