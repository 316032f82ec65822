/*
 * When TakoTsuboHit's HP first reaches zero, stops the current music and plays the StageClear cue
 * once with looping off. It then counts time and loads SceneName, GameResult1 by default, after 12
 * seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Stage1GameClearBGM : MonoBehaviour
{
    CriAtomSource source;
    [SerializeField] private TakoTsuboHit TakoTsuboHit;
    [SerializeField] private string SceneName = "GameResult1";
    private bool GameClear; //G
    private float time;

    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<CriAtomSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (TakoTsuboHit.takoHp <= 0 && GameClear == false)
        {
            source.Stop();

            // Looping is turned off before Play so the clear jingle ends instead of repeating.
            source.loop = false;
            source.Play("StageClear");

            GameClear = true;
        }

        if (GameClear == true)
        {
            time += Time.deltaTime;
        }
        if (time >= 12)
        {
            SceneManager.LoadScene(SceneName);
        }


    }
}
