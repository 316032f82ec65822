/*
 * Drives two Animator bools from a Player-tagged collider crossing this trigger. A is true while
 * the collider is inside, B turns true once it leaves, and both start false in Start.
 */
using UnityEngine;

public class HidingArea : MonoBehaviour
{
    private Animator anime;

    // Start is called before the first frame update
    void Start()
    {
        anime = GetComponent<Animator>();

        anime.SetBool("A", false);
        anime.SetBool("B", false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            anime.SetBool("A", true);
            anime.SetBool("B", false);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            anime.SetBool("A", false);
            anime.SetBool("B", true);
        }
    }
}
