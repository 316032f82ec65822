using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Loads the boss collectible count into score_num, keeping the current value when the key is
/// unset.
/// </summary>
public class TearmarineExportCsvBoss : MonoBehaviour
{
    public TearmarineScore tearmarineScore;
    private bool Switch; //Csv読み取り用
    private int Tearmarine;


    // Start is called before the first frame update
    void Start()
    {
        Switch = true;
        if (Switch)
        {
            // Reads TearmarineCountBoss, a key the savers shown here never write; they write
            // TearmarineCount.
            Tearmarine = PlayerPrefs.GetInt("TearmarineCountBoss", tearmarineScore.score_num);
            tearmarineScore.score_num = Tearmarine;
            Switch = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
