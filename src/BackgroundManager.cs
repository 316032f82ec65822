/*
 * Moves each background layer against the player's position for a parallax effect. Each layer has
 * its own horizontal and vertical factors and a height offset. Start checks that the four arrays
 * have equal length and sets error if they do not.
 */
using UnityEngine;

public class BackgroundManager : MonoBehaviour
{

    public bool error = false; //エラー表記

    //移動オブジェクト関連
    public GameObject playerObject;
    public GameObject[] backGroundObject;
    public float[] backGroundObjectSpeedSide;
    public float[] backGroundSpeed; //配列の中身をゲーム内でのY軸の長さでわってください
    public float[] offsetHeight;

    // Start is called before the first frame update
    void Start()
    {
        error = false;
        if(backGroundObject.Length != backGroundSpeed.Length || backGroundObject.Length != backGroundObjectSpeedSide.Length || backGroundObject.Length != offsetHeight.Length)
        {
            error = true;
            Debug.Log("ERROR 19 配列要素数を統一してください");
        }
    }

    // Update is called once per frame
    void Update()
    {
        for(int i = 0; i < backGroundObject.Length; i++)
        {
            // Example: side factor 0.5 and player x 10 put the layer at x -5; vertical factor 0.1,
            // player y 20 and offset 3 give y -(2 + 3) = -5.
            backGroundObject[i].transform.position = new Vector2(-((backGroundObjectSpeedSide[i]) * playerObject.transform.position.x), 
               - ((backGroundSpeed[i]) * playerObject.transform.position.y + offsetHeight[i]));
        }
    }
}
