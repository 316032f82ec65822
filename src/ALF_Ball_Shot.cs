/*
 * While enabled, clones Bullet at Spawnpos every spawnInterval seconds and pushes it toward target
 * with an impulse; ALF_Ball_Cont turns this firing on and off.
 */
using UnityEngine;

public class ALF_Ball_Shot : MonoBehaviour
{
    public GameObject Bullet;
    public GameObject Spawnpos;
    public float spawnInterval = 0.1f;
    public float shootSpeed = 3f;

    public GameObject target;

    private Vector2 bulletDirection;

    private float count = 0;

    void Update()
    {
        count += Time.deltaTime;

        if (count >= spawnInterval)
        {
            Vector2 pos = Spawnpos.GetComponent<Transform>().position;
            Vector2 targetPos = target.GetComponent<Transform>().position;

            GameObject obj = Instantiate(Bullet);
            obj.transform.position = pos;

            // The direction is not normalized, so the push grows with distance: a target 2 units
            // away gets an impulse of 2 × 3 = 6 with the default shootSpeed.
            bulletDirection = targetPos - pos;
            obj.GetComponent<Rigidbody2D>().AddForce(bulletDirection * shootSpeed, ForceMode2D.Impulse);
             
            // Resetting to zero drops any leftover time, so each shot waits a full spawnInterval
            // after the frame it fired.
            count = 0;
        }
    }
}
