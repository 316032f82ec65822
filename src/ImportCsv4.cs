/*
 * After StageGameClearBGM reports GameClear, sets each stage-4 medal key in PlayerPrefs to 1 when
 * the matching Medal field is 1; other keys keep their values. MedalSwitch limits this to a single
 * frame.
 */
using UnityEngine;

public class ImportCsv4 : MonoBehaviour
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
                PlayerPrefs.SetInt("Stage4ClearMedal", 1);
            }

            if(medal_sco.damagemedal == 1)
            {
                PlayerPrefs.SetInt("Stage4DamageMedal", 1);
            }

            if(medal_sco.hissatumedal == 1)
            {
                PlayerPrefs.SetInt("Stage4HissatuMedal", 1);
            }

            MedalSwitch = true;
        }
    }
}
