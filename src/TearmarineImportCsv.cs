using UnityEngine;

/// <summary>
/// Saves the collectible count once on stage clear, overwriting any earlier value.
/// </summary>
public class TearmarineImportCsv : MonoBehaviour
{
    public TearmarineScore tearmarineScore;
    [SerializeField] private StageGameClearBGM stageGameClearBGM;
    private bool MedalSwitch;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (stageGameClearBGM.GameClear && !MedalSwitch)
        {
            // Written to the shared key that the TearmarineExportCsv loader reads.
            PlayerPrefs.SetInt("TearmarineCount", tearmarineScore.score_num);
            MedalSwitch = true;
        }
    }
}
