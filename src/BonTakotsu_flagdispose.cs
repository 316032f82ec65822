/*
 * Keeps two Animator bools opposite each other. NA is true and RT false while a Player-tagged
 * collider stays in the trigger.
 */
using UnityEngine;

public class BonTakotsu_flagdispose : MonoBehaviour
{
    private Animator anime;
    // Start is called before the first frame update
    void Start()
    {
        anime = GetComponent<Animator>();
        anime.SetBool("NA", false);
        anime.SetBool("RT", true);
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            anime.SetBool("NA", true);
            anime.SetBool("RT", false);
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        // Any collider leaving resets them, because exit has no tag check.
        anime.SetBool("NA", false);
        anime.SetBool("RT", true);
    }
}
