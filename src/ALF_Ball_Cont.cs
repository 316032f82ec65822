/*
 * Switches this object's ALF_Ball_Shot on when a Player-tagged collider enters the trigger, and
 * off for any other collider.
 */
using UnityEngine;

public class ALF_Ball_Cont : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            GetComponent<ALF_Ball_Shot>().enabled = true;
        }
        else
        {
            GetComponent<ALF_Ball_Shot>().enabled = false;
        }
    }

}
