using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Loads the saved collectible count into score_num, keeping the current value when the key is
/// unset.
/// </summary>
public class TearmarineExportCsv : MonoBehaviour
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
            // Passing score_num as the default leaves it unchanged when nothing is saved.
            Tearmarine = PlayerPrefs.GetInt("TearmarineCount", tearmarineScore.score_num);
            tearmarineScore.score_num = Tearmarine;
            Switch = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
