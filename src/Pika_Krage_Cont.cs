/*
 * Fires the Animator trigger Hit whenever a Bullet- or ChargeBullet-tagged object collides with
 * this object's non-trigger collider.
 */
using System.Linq.Expressions;
using UnityEngine;

public class Pika_Krage_Cont : MonoBehaviour
{
    private Animator Anim;
    // Start is called before the first frame update
    void Start()
    {
        Anim = GetComponent<Animator>();
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag == "Bullet")
        {
            Anim.SetTrigger("Hit");
        }
        if(other.gameObject.tag == "ChargeBullet")
        {
            Anim.SetTrigger("Hit");
        }
    }
}
