/*
 * Result screen for stage 1. In Start it reads the three stage-1 medal flags from PlayerPrefs,
 * defaulting to 1 when a key is absent. DamageImage and HissatsuImage turn near-black for any flag
 * stored as 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameResult1: MonoBehaviour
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
            ClearMedal = PlayerPrefs.GetInt("Stage1ClearMedal", 1); //CSVが無ければ初期値１
            DamageMedal = PlayerPrefs.GetInt("Stage1DamageMedal", 1);
            HissatsuMedal = PlayerPrefs.GetInt("Stage1HissatuMedal", 1);
            if (DamageMedal == 0) //メダルを取得できていなければ色を暗く
            {
                // Color32(10,10,10,255) keeps the image fully opaque but nearly black; ClearImage
                // is not recolored here.
                DamageImage.GetComponent<Image>().color = new Color32(10, 10, 10, 255);
            }
            if (HissatsuMedal == 0) //メダルを取得できていなければ色を暗く
            {
                HissatsuImage.GetComponent<Image>().color = new Color32(10, 10, 10, 255);
            }
            Switch = false;
        }
    }
}
