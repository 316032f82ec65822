/*
 * When UmoleBots' HP first reaches zero, stops the current music and plays StageClear once with
 * looping off. It then accumulates deltaTime and loads SceneName, GameResult3 by default, once 12
 * seconds have passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Stage3GameClearBGM : MonoBehaviour
{
    CriAtomSource source;
    private bool GameClear; //G
    [SerializeField] private UmoleBots umoleBots;
    [SerializeField] private string SceneName = "GameResult3";
    private float time;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<CriAtomSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (umoleBots.UmoleHp <= 0 && GameClear == false)
        {
            source.Stop();

            // Turned off before Play so the clear cue plays through once.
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
