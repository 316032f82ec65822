/*
 * Walker enemy that reads the EnemyScript on its second child. It faces the player by flipping its
 * sprite while muki is set. It walks moveSpeed units per frame along its local x only while Attack
 * is off, and switches the Attack animation on instead while chasing.
 */
using UnityEngine;

public class Itaroku : MonoBehaviour
{
    public float moveSpeed = -1;
    private EnemyScript enemySP;
    // Animatorを使う宣言
    private Animator animator;

    SpriteRenderer spriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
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
        if (!enemySP.Attack)
        {
            animator.SetBool("Attack", false);
            transform.Translate(moveSpeed, 0, 0);
        }
        else
        {
            animator.SetBool("Attack", true);
        }
    }
}
