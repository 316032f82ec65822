/*
 * When TakoTsuboHit's takoHp reaches zero or below, writes 1 to each Stage1 medal key in
 * PlayerPrefs whose Medal field is 1, leaving the others unchanged. MedalSwitch makes the save
 * happen once.
 */
using UnityEngine;

public class ImportCsv_Boss : MonoBehaviour
{
    public Medal medal_sco;
    [SerializeField] private TakoTsuboHit takotsubohit;
    private bool MedalSwitch;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (takotsubohit.takoHp <= 0 && !MedalSwitch)
        {
            if(medal_sco.clearmedal == 1)
            {
                PlayerPrefs.SetInt("Stage1ClearMedal", 1);
            }

            if(medal_sco.damagemedal == 1)
            {
                PlayerPrefs.SetInt("Stage1DamageMedal", 1);
            }

            if(medal_sco.hissatumedal == 1)
            {
                PlayerPrefs.SetInt("Stage1HissatuMedal", 1);
            }

            MedalSwitch = true;
        }
    }
}
