using UnityEngine;

/// <summary>
/// Moves by moveSpeed units per frame, so speed depends on frame rate.
/// </summary>
public class Bullet1 : MonoBehaviour
{
    public float moveSpeed = 0.3f;
    public int attackPoint = 1;



    // Update is called once per frame
    void Update()
    {
        transform.Translate(moveSpeed, 0, 0);
    }
}
