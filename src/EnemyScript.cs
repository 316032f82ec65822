/*
 * Detection zone for a chasing enemy. It sits under the object it moves (Fish), whose parent is
 * enemy. While a Player-tagged collider is inside, Attack is set and Update pulls Fish toward the
 * object named player. muki records the player's side so Itaroku and Okutan can flip their
 * sprites.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    private GameObject player;

    public bool Attack;

    private GameObject Fish;

    public GameObject enemy;

    public bool muki = false;
    // Start is called before the first frame update
    void Start()
    {
        // The player is found by name, so the object must be named player in lower case.
        player = GameObject.Find("player");
        Fish = transform.parent.gameObject;
        enemy = Fish.transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (Attack)
        {
            Vector2 target = player.transform.position;
            float step = 0.05f;
            // Moves the parent 0.05 units per frame toward the player.
            Fish.transform.position = Vector2.MoveTowards(Fish.transform.position, target, step);
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Player"))
        {
            Attack = true;
            MukiHantei(collider.gameObject);
        }
    }

    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Player"))
        {
            MukiHantei(collider.gameObject);
        }
    }
    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Player"))
        {
            Attack = false;
            muki = false;
        }
    }

    void MukiHantei(GameObject player)
    {
        // The side is measured from the grandparent, not from Fish. Example: player x 3 against
        // enemy x 1 gives diff 2 and muki true, while equal x counts as left.
        float diff = player.transform.position.x - (enemy.transform.position.x);
        if (diff > 0)
        {
            muki = true;
        }
        else
        {
            muki = false;
        }
    }
}
