/*
 * Destroys its own GameObject destoryTime seconds after Start by means of a delayed Invoke.
 */
using UnityEngine;

public class MyDestory : MonoBehaviour
{
    public float destoryTime;

    void Start()
    {
        Invoke("DestroyIsMy", destoryTime); 
    }
    void DestroyIsMy()
    {
        Destroy(this.gameObject);
    }
}
