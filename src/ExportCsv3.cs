using UnityEngine;

/// <summary>
/// Adds 100 per saved stage 3 medal to score_max; unset keys count as 1, so a fresh save adds 300.
/// </summary>
public class ExportCsv3 : MonoBehaviour
{
    public TearmarineScore score;
    private bool Switch; //Csv読み取り用
    int ClearMedal;
    int DamageMedal;
    int HissatsuMedal;

    // Start is called before the first frame update
    void Start()
    {
        Switch = true;
        if (Switch)
        {
            ClearMedal = PlayerPrefs.GetInt("Stage3ClearMedal", 1);
            DamageMedal = PlayerPrefs.GetInt("Stage3DamageMedal", 1);
            HissatsuMedal = PlayerPrefs.GetInt("Stage3HissatuMedal", 1);
            score.score_max += 100 * (ClearMedal + DamageMedal + HissatsuMedal);
            Switch = false;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
