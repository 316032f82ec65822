using UnityEngine;

/// <summary>
/// Lowers this BGM by 0.02 on every physics step the player stays inside the trigger.
/// </summary>
public class Stage1BGMsound : MonoBehaviour
{
    CriAtomSource source;

    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<CriAtomSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if( collision.CompareTag("Player") )
        {
            // Nothing stops playback here; volume only falls while the player is inside.
            source.volume -= 0.02f;
        }
    }
}
