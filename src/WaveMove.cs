/*
 * Moves the Player transform along x by speed every frame while a collider whose GameObject is
 * named exactly "player" is inside this trigger; leaving the trigger stops it.
 */
using UnityEngine;

public class WaveMove : MonoBehaviour
{
    public Transform Player;
　
    bool Move;

    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        //ステージの初期はナミが動かない
        this.Move = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The step is not scaled by Time.deltaTime, so distance per second depends on frame rate.
        if (this.Move == true)
        {
            //対象を移動させる
            Player.GetComponent<Transform>().Translate(new Vector3(this.speed, 0, 0));
        }
    
        if (this.Move == false)
        {
            //対象は動かない
            Player.GetComponent<Transform>().Translate(new Vector3(0, 0, 0));
        }
    }

    void OnTriggerEnter2D(Collider2D shoutotu)
    {
        //オブジェクトが触れていて、オブジェクトの名前がプレイヤーの時
        if (shoutotu.gameObject.name == "player")
        {

            this.Move = true;
        }
    }

    void OnTriggerExit2D(Collider2D shoutotu)
    {
        //オブジェクトが切り離されていて、オブジェクトの名前がプレイヤーの時
        if (shoutotu.gameObject.name == "player")
        {
            this.Move = false;
        }
    }
}
