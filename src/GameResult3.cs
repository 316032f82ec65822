/*
 * Result screen for stage 3. Start loads the stage-3 medal flags from PlayerPrefs, missing keys
 * counting as 1, and dims DamageImage or HissatsuImage to near-black wherever a flag is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameResult3 : MonoBehaviour
{
    private bool Switch; //Csv読み取り用
    int ClearMedal;
    int DamageMedal;
    int HissatsuMedal;
    public GameObject ClearImage;
    public GameObject DamageImage;
    public GameObject HissatsuImage;

    // Start is called before the first frame update
    void Start()
    {
        Switch = true;
        if (Switch)
        {
            ClearMedal = PlayerPrefs.GetInt("Stage3ClearMedal", 1); //CSVが無ければ初期値１
            DamageMedal = PlayerPrefs.GetInt("Stage3DamageMedal", 1);
            HissatsuMedal = PlayerPrefs.GetInt("Stage3HissatuMedal", 1);
            if (DamageMedal == 0) //メダルを取得できていなければ色を暗く
            {
                // Near-black but opaque, so the unearned medal still shows its outline; ClearImage
                // keeps its original color.
                DamageImage.GetComponent<Image>().color = new Color32(10,10,10,255);
            }
            if (HissatsuMedal == 0) //メダルを取得できていなければ色を暗く
            {
                HissatsuImage.GetComponent<Image>().color = new Color32(10, 10, 10, 255);
            }
            Switch = false;
        }
    }
}
