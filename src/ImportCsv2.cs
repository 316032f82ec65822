/*
 * Once the referenced StageGameClearBGM sets GameClear, writes 1 to each stage-2 medal key in
 * PlayerPrefs whose Medal field equals 1, leaving other keys untouched. MedalSwitch makes this
 * happen on one frame only.
 */
using UnityEngine;

public class ImportCsv2 : MonoBehaviour
{
    public Medal medal_sco;
    [SerializeField] private StageGameClearBGM StageGameClearBGM;
    private bool MedalSwitch;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (this.StageGameClearBGM.GameClear && !MedalSwitch)
        {
            if(medal_sco.clearmedal == 1)
            {
                PlayerPrefs.SetInt("Stage2ClearMedal", 1);
            }

            if(medal_sco.damagemedal == 1)
            {
                PlayerPrefs.SetInt("Stage2DamageMedal", 1);
            }

            if(medal_sco.hissatumedal == 1)
            {
                PlayerPrefs.SetInt("Stage2HissatuMedal", 1);
            }

            MedalSwitch = true;
        }
    }
}
