/*
 * Moves right by speed/10 units every frame, so distance per second depends on frame rate.
 */
using UnityEngine;

public class MoveNet : MonoBehaviour
{
    public float speed = 1;
    void Update()
    {
        transform.position += new Vector3(speed / 10,0, 0);
    }
}
