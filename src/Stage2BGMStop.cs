using UnityEngine;

/// <summary>
/// Stops the BGM once on player death and once when the player enters this trigger.
/// </summary>
public class Stage2BGMStop : MonoBehaviour
{
    CriAtomSource source;
    [SerializeField] private HpManager hpManager;
    private bool GameOver ;
    private bool GameClear; //G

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
            source.Stop();

            GameOver = true;
        }
    }

    /// <summary>
    /// Only the first player entry stops the BGM; later entries do nothing.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player") && GameClear == false)
        {
            source.Stop();

            GameClear = true;
        }
    }

}
