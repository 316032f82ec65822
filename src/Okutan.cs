/*
 * Enemy that walks moveSpeed units per frame along its local x at all times. It faces the player
 * using muki from the EnemyScript on its second child. Its own trigger, not EnemyScript's Attack
 * flag, switches the Attack animation on while a Player-tagged collider is inside.
 */
using UnityEngine;

public class Okutan : MonoBehaviour
{
    public float moveSpeed = -1;
    private Animator animator;
    public EnemyScript enemySP;

    SpriteRenderer spriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        // This overwrites any inspector assignment of enemySP.
        enemySP = transform.GetChild(1).gameObject.GetComponent<EnemyScript>();
        animator = GetComponent<Animator>();

        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        spriteRenderer.flipX = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!enemySP.muki)
        {
            spriteRenderer.flipX = false;
        }
        else
        {
            spriteRenderer.flipX = true;
        }
        transform.Translate(moveSpeed, 0, 0);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            animator.SetBool("Attack", true);
            Debug.Log("20200712_6:18");
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            animator.SetBool("Attack", false);
        }
    }
}
