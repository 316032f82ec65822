/*
 * Carries player state into the boss scene. When this trigger meets an object named
 * BossStageSwitch, it subscribes GameSceneLoaded and loads the matching boss scene. Once that
 * scene has loaded, the handler copies hp, score and medal counts into the new Canvas's
 * components, saves the score to PlayerPrefs and unsubscribes itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BossStageSwitch : MonoBehaviour
{
    public TearmarineScore score;
    public Medal medal;

    public HpManager hpManager;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name == "BossStageSwitch")
        {

            SceneManager.sceneLoaded += GameSceneLoaded;
            Debug.Log("hit");

            // The boss scene name is the current name plus a space and Boss, e.g. "Stage1" loads
            // "Stage1 Boss".
            SceneManager.LoadScene(SceneManager.GetActiveScene().name+" " +"Boss");

        }
        
    }
    void GameSceneLoaded(Scene next, LoadSceneMode mode)
    {
        var nextScore = GameObject.FindWithTag("Canvas").GetComponent<TearmarineScore>();
        var nextMedal = GameObject.FindWithTag("Canvas").GetComponent<Medal>();
        var nextHpManager = GameObject.FindWithTag("Canvas").GetComponent<HpManager>();
        nextHpManager.hp = hpManager.hp;

        // The carried score comes from the slider value, truncated to an int, rather than from
        // score_num.
        nextScore.score_num = (int)(score.ScoreSlider.value);
        PlayerPrefs.SetInt("TearmarineCountBoss", nextScore.score_num);

        nextMedal.hissatumedal = medal.hissatumedal;
        nextMedal.damagemedal = medal.damagemedal;
        Debug.Log(nextScore.score_num);
        // Unsubscribing keeps later scene loads from running this copy again.
        SceneManager.sceneLoaded -= GameSceneLoaded;
    }
}
