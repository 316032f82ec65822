using UnityEngine;

public class StarFish : MonoBehaviour
{
    private Rigidbody rb;
    public float speed = 10;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // Spins clockwise at speed degrees per second.
        transform.Rotate(new Vector3(0, 0, -speed * Time.deltaTime));
    }
}
