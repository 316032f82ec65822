/*
 * When this object touches a DeadZone trigger, it spawns EffectObject at its position, plays the
 * "syometsu" sound and deactivates its parent.
 */
using UnityEngine;

public class EnemyMoveNet : MonoBehaviour
{   //音用変数
    [SerializeField]
    ADXSESound SEsound;
    public GameObject EffectObject;
    // Start is called before the first frame update
    void Start()
    {
        // The sound player comes from the grandparent object, so this object has to sit two levels
        // below the ADXSESound holder.
        SEsound = gameObject.transform.parent.gameObject.transform.parent.gameObject.GetComponent<ADXSESound>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("DeadZone"))
        {
            Instantiate(EffectObject, gameObject.transform.position, Quaternion.identity);
            SEsound.Play("syometsu");
            transform.parent.gameObject.SetActive(false);
            
        }
    }
}
