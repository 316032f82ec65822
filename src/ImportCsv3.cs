/*
 * When UmoleBots reports UmoleHp at zero or below, stores 1 in PlayerPrefs for each stage-3 medal
 * that Medal marks as 1 and skips the rest. MedalSwitch keeps the write from repeating on later
 * frames.
 */
using UnityEngine;

public class ImportCsv3 : MonoBehaviour
{
    public Medal medal_sco;
    [SerializeField] private UmoleBots umoleBots;
    private bool MedalSwitch;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (umoleBots.UmoleHp <= 0 && !MedalSwitch)
        {
            if(medal_sco.clearmedal == 1)
            {
                PlayerPrefs.SetInt("Stage3ClearMedal", 1);
            }

            if(medal_sco.damagemedal == 1)
            {
                PlayerPrefs.SetInt("Stage3DamageMedal", 1);
            }

            if(medal_sco.hissatumedal == 1)
            {
                PlayerPrefs.SetInt("Stage3HissatuMedal", 1);
            }

            MedalSwitch = true;
        }
    }
}
