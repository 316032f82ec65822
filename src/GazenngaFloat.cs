using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it adds nothing.
/// </summary>
public class GazenngaFloat : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
