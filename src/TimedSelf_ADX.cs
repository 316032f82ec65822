using UnityEngine;

public class TimedSelf_ADX : MonoBehaviour
{
    public float timeToDestruction;
    [SerializeField]
    private ADXSESound SESound;

    // Start is called before the first frame update
    void Start()
    {
        // Destroys its own object timeToDestruction seconds after spawning. The sound plays at
        // spawn.
        Invoke("DestroyMe", timeToDestruction);
        SESound.Play("TuyokougekiKakusan");
    }

    private void DestroyMe()
    {
        Destroy(gameObject);
    }
}
