using UnityEngine;

/// <summary>
/// Switches to the GameOver cue once when player hp reaches zero or below.
/// </summary>
public class GameOverBGM : MonoBehaviour
{
    CriAtomSource source;
    [SerializeField] private HpManager hpManager;
    private bool GameOver;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<CriAtomSource>();
        
    }

    // Update is called once per frame
    void Update()
    {
        if (hpManager.hp <= 0 && GameOver == false)
        {
            // Stopping first keeps the stage cue from overlapping the GameOver cue.
            source.Stop();

            source.cueName = "GameOver";

            source.Play();

            GameOver = true;
        }
    }
}
