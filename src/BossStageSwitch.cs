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

            // Subscribed before loading so the handler runs once the boss scene is ready; it
            // removes itself after running.
            SceneManager.sceneLoaded += GameSceneLoaded;
            Debug.Log("hit");

            // Boss scene name is the current scene name plus a space and "Boss".
            SceneManager.LoadScene(SceneManager.GetActiveScene().name+" " +"Boss");

        }
        
    }
    void GameSceneLoaded(Scene next, LoadSceneMode mode)
    {
        // The new scene's Canvas must carry TearmarineScore, Medal and HpManager.
        var A = GameObject.FindWithTag("Canvas").GetComponent<TearmarineScore>();
        var B = GameObject.FindWithTag("Canvas").GetComponent<Medal>();
        var C = GameObject.FindWithTag("Canvas").GetComponent<HpManager>();
        // The old scene's objects are still readable here because the handler runs right after
        // load.
        C.hp = hpManager.hp;

        A.score_num = (int)(score.ScoreSlider.value);
        // Score is stored in PlayerPrefs as well as set on the new canvas.
        PlayerPrefs.SetInt("TearmarineCountBoss", A.score_num);

        B.hissatumedal = medal.hissatumedal;
        B.damagemedal = medal.damagemedal;
        Debug.Log(A.score_num);
        SceneManager.sceneLoaded -= GameSceneLoaded;
    }
}
