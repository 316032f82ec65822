using UnityEngine;

/// <summary>
/// Stops the stage BGM once on player death and once on boss defeat.
/// </summary>
public class Stage1BossBGMStop : MonoBehaviour
{
    CriAtomSource source;
    [SerializeField] private HpManager hpManager;
    private bool GameOver; //G
    [SerializeField] private TakoTsuboHit TakoTsuboHit;
    private bool GameClear; //G

    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<CriAtomSource>();
    }

    // Update is called once per frame
    void Update()
    {


        // Each flag lets its own condition stop the source only once.
        if (hpManager.hp <= 0 && GameOver == false)
        {
            source.Stop();

            GameOver = true;
        }

        if(TakoTsuboHit.takoHp <= 0 && GameClear == false)
        {
            
            source.Stop();

            GameClear = true;
        }
    }
}
