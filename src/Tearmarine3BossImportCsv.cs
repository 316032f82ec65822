using UnityEngine;

/// <summary>
/// Saves the collectible count once when the stage 3 boss hp reaches zero.
/// </summary>
public class Tearmarine3BossImportCsv : MonoBehaviour
{
    public TearmarineScore tearmarineScore;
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
            // Same key as the stage savers, so the last saved stage wins.
            PlayerPrefs.SetInt("TearmarineCount", tearmarineScore.score_num);
            MedalSwitch = true;
        }
    }
}
