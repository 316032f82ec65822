/*
 * Sets the Animator bool In while a Player-tagged collider is inside the trigger and clears it
 * when that collider leaves.
 */
using UnityEngine;

public class LastGate : MonoBehaviour
{
    private Animator Anim;
    // Start is called before the first frame update
    void Start()
    {
        Anim = GetComponent<Animator>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            Anim.SetBool("In", true);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            Anim.SetBool("In", false);
        }
    }
}
