/*
 * Resets saved progress whenever this object starts. All three medal keys for stages 1 to 5 and
 * TearmarineCount are written as 0, sixteen PlayerPrefs keys in all.
 */
using UnityEngine;

public class MedalBase : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        //初期化
        PlayerPrefs.SetInt("Stage1ClearMedal", 0);
        PlayerPrefs.SetInt("Stage1DamageMedal", 0);
        PlayerPrefs.SetInt("Stage1HissatuMedal", 0);

        PlayerPrefs.SetInt("Stage2ClearMedal", 0);
        PlayerPrefs.SetInt("Stage2DamageMedal", 0);
        PlayerPrefs.SetInt("Stage2HissatuMedal", 0);

        PlayerPrefs.SetInt("Stage3ClearMedal", 0);
        PlayerPrefs.SetInt("Stage3DamageMedal", 0);
        PlayerPrefs.SetInt("Stage3HissatuMedal", 0);

        PlayerPrefs.SetInt("Stage4ClearMedal", 0);
        PlayerPrefs.SetInt("Stage4DamageMedal", 0);
        PlayerPrefs.SetInt("Stage4HissatuMedal", 0);

        PlayerPrefs.SetInt("Stage5ClearMedal", 0);
        PlayerPrefs.SetInt("Stage5DamageMedal", 0);
        PlayerPrefs.SetInt("Stage5HissatuMedal", 0);

        // PlayerPrefs keeps these writes in memory until PlayerPrefs.Save is called or the
        // application quits normally.
        PlayerPrefs.SetInt("TearmarineCount", 0);

    }

    // Update is called once per frame
    void Update()
    {
    }
}
