using UnityEngine;

/// <summary>
/// Saves the collectible count once when the stage 1 boss hp reaches zero.
/// </summary>
public class Tearmarine1BossImportCsv : MonoBehaviour
{
    public TearmarineScore tearmarineScore;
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
            // Same key as the stage savers, so the last saved stage wins.
            PlayerPrefs.SetInt("TearmarineCount", tearmarineScore.score_num);
            MedalSwitch = true;
        }
    }
}
