using UnityEngine;

public class LaserBulletBlock : MonoBehaviour
{
    public GameObject deathEffect;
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
        // Both bullet kinds are removed; they must carry DestroyAction or GetComponent returns
        // null and the call throws.
        if (collision.gameObject.CompareTag("ChargeBullet"))
        {
            Destroy(collision.gameObject);
            collision.GetComponent<DestroyAction>().ExecuteAction(collision.gameObject);
        }

        if (collision.gameObject.CompareTag("Bullet"))
        {
            Destroy(collision.gameObject);
            collision.GetComponent<DestroyAction>().ExecuteAction(collision.gameObject);
        }
    }
}
