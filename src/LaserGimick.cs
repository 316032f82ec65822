/*
 * When a ChargeBullet enters the trigger, spawns deathEffect at this position, runs the bullet's
 * DestroyAction if it has one and destroys this object's parent.
 */
using UnityEngine;

public class LaserGimick : MonoBehaviour
{
    public GameObject deathEffect;
    private DestroyAction destroyAction;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("ChargeBullet"))
        {
            GameObject Effect = Instantiate(deathEffect);
            Effect.transform.position = transform.position;
            destroyAction = collision.GetComponent<DestroyAction>();
            if (destroyAction != null)
            {
                destroyAction.ExecuteAction(collision.gameObject);
            }
            // The parent is destroyed, not this object, so this script sits on a child of the
            // object it removes.
            Destroy(transform.parent.gameObject);
        }
    }
}
