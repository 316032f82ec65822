using UnityEngine;

/// <summary>
/// Stops the stage BGM once when player hp drops to zero or below.
/// </summary>
public class StageBGMStop : MonoBehaviour
{
    CriAtomSource source;
    [SerializeField] private HpManager hpManager;
    private bool GameOver; //G
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<CriAtomSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // The flag keeps Stop from running again on later frames.
        if (hpManager.hp <= 0 && GameOver == false)
        {
            source.Stop();

            GameOver = true;
        }
    }
}
