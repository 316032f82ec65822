/*
 * Raises a net trap. The UP Animator bool starts false, is true while a Player-tagged collider is
 * inside this trigger, and returns to false when it leaves.
 */
using UnityEngine;

public class NetTrapUp : MonoBehaviour
{
    private Animator Anim;

    // Start is called before the first frame update
    void Start()
    {
        Anim = GetComponent<Animator>();
        Anim.SetBool("UP", false);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            Anim.SetBool("UP", true);
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            Anim.SetBool("UP", false);
        }
    }
}
