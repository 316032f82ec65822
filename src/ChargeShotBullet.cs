using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it adds nothing.
/// </summary>
public class ChargeShotBullet : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
