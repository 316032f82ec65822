/*
 * Removes both this object and the bullet when a collider tagged Bullet hits it.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "Bullet")
        {
            Destroy(this.gameObject);   //敵をやっつける
            Destroy(collision.gameObject);  //自分の弾をやっつける
        }
    }
}
