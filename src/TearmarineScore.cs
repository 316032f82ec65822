/*
 * Keeps a collection score in a UI Slider and mirrors it into a Text each frame. Tearmarine and
 * Arcmarine add 1 and 50 to the slider, and Update copies the slider back into score_num after
 * writing the text, so the text shows the previous frame's value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TearmarineScore : MonoBehaviour
{
    public GameObject Score_Obj;
    public int score_num;  //数字の初期値
    public int score_max = 300;

    public Slider ScoreSlider;

    float time = 0;
    bool Delay;
    [SerializeField]
    private ADXSESound SE_sound;

    // Start is called before the first frame update
    void Start()
    {
        ScoreSlider.maxValue = score_max;
        ScoreSlider.value = score_num;
    }

    // Update is called once per frame
    void Update()
    {
        //GetComponentにTextUI用であるTextを変数に代入
        Text score_UI = Score_Obj.GetComponent<Text>();
        
        //Textに変数の計算結果を代入
        score_UI.text = $"{score_num}";

        //スライダーの値を変数に代入
        score_num = (int)ScoreSlider.value;

        score_max = (int)ScoreSlider.maxValue;

        // The number turns red at the slider's maximum, 300 by default, and black below it.
        if (score_num >= score_max)
        {
            score_num = score_max;
            score_UI .color = new Color(1, 0, 0, 1);
        }

        if (score_num < score_max)
        {
            score_UI.color = new Color(0, 0, 0, 1);
        }

        // Two pickups 0.05 s apart both add to the slider, but only the first plays
        // "TearMarineGet".
        if(Delay == true)
        {
            time += Time.deltaTime;
        }

        if(time >= 0.1)
        {
            Delay = false;
            time = 0;
        }
    }

    public void Tearmarine()
    {
        // The Slider clamps to maxValue, so at 280 an Arcmarine leaves it at 300, not 330.
        ScoreSlider.value += 1;

        //SEを二回再生しないための処理
        if (Delay == false)
        {
            SE_sound.Play("TearMarineGet");
            Delay = true;
        }
    }

    public void Arcmarine()
    {
        ScoreSlider.value += 50;

        //SEを二回再生しないための処理
        if (Delay == false)
        {
            SE_sound.Play("TearMarineGet");
            Delay = true;
        }

    }
}
