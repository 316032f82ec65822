/*
 * Ends a stage when the Player-tagged object enters this trigger: stops the music, plays
 * StageClear once and sets the public GameClear flag. ImportCsv2/4/5 and TearmarineImportCsv poll
 * that flag, and this script loads SceneName (GameResult2 by default) 12 seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageGameClearBGM : MonoBehaviour
{
    CriAtomSource source;
    [SerializeField] private string SceneName = "GameResult2";
    public bool GameClear; //G
    private float time;

    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<CriAtomSource>();
    }

    // Update is called once per frame
    void Update()
    {


        if (GameClear == true)
        {
            time += Time.deltaTime;
        }
        if (time >= 12)
        {
            SceneManager.LoadScene(SceneName);
        }


    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The GameClear check keeps a second entry from restarting the jingle and the 12-second
        // countdown.
        if (collision.gameObject.CompareTag("Player") && GameClear == false)
        {
            source.Stop();

            source.loop = false;
            source.Play("StageClear");

            GameClear = true;
        }
    }
}
