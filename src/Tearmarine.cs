/*
 * When a Player-tagged collider enters the trigger, spawns destoryEffect at this spot if it is
 * set, then destroys this object.
 */
using UnityEngine;

public class Tearmarine : MonoBehaviour
{
    public GameObject destoryEffect;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            if (destoryEffect != null)
            {
                GameObject obj = Instantiate(destoryEffect);
                obj.transform.position = transform.position;
            }
            Destroy(gameObject);
        }
    }
}
