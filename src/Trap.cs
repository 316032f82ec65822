/*
 * When an "Okutan"-tagged collider enters this trigger, the referenced PlayerController is
 * disabled until Z or joystick button 2 is pressed three times, and Restart re-enables it.
 */
using UnityEngine;

public class Trap : MonoBehaviour
{
    public PlayerController  Con;
    public float count;
    public Canvas canvas;

    public float time;

    bool DamageTime;
    bool Damage;

    public Animator anim;

    void Update()
    {
        //Zキーが入力されたら
        // Presses count only while caught, so Restart runs only for a caught player.
        if (DamageTime && (Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown("joystick button 2")))
        {
            //変数countをプラス
            count++;
        }

        //変数countが３以上
        if (count >= 3)
        {
            //Restartメソッド起動
            Invoke("Restart", 0f);
        }

        // While caught, time climbs and returns to zero every two seconds through the Damage flag,
        // set and cleared in the same frame.
        if (DamageTime)
        {
            //タイマー開始
            time += Time.deltaTime;
        }

        if (time >= 2)
        {
            //ダメージ可能
            Damage = true;
        }

        if (Damage)
        {
            Damage = false;
            time = 0;
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Okutan"))//衝突したオブジェクトのタグが"Okutan"だったら
        {

            // Con must already be assigned; this fetches the PlayerController on its own
            // GameObject.
            Con = Con.GetComponent<PlayerController>();
            Con.enabled = false;

            DamageTime = true;


        }
    }

    void Restart()
    {
        // Clearing count makes the next capture need three fresh presses.
        Con.enabled = true;
        count = 0;

        DamageTime = false;
        time = 0;
    }


}
