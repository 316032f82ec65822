using UnityEngine;

/// <summary>
/// Stops the stage BGM once on boss defeat and once on player death.
/// </summary>
public class Stage3BossBGMStop : MonoBehaviour
{
    CriAtomSource source;
    private bool GameClear; //G
    [SerializeField] private UmoleBots umoleBots;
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
        // The GameClear flag keeps this from calling Stop every frame after defeat.
        if(umoleBots.UmoleHp <= 0 && GameClear == false)
        {
            source.Stop();

            GameClear = true;
        }

        if (hpManager.hp <= 0 && GameOver == false)
        {
            source.Stop();

            GameOver = true;
        }
    }
}
