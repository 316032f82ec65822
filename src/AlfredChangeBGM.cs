using UnityEngine;

/// <summary>
/// Fades this BGM out once alfredSecond is active, then stops it.
/// </summary>
public class AlfredChangeBGM : MonoBehaviour
{
    CriAtomSource source;
    public GameObject alfredSecond;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<CriAtomSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (alfredSecond.activeSelf)
        {
            // 0.02 per frame from 1.0 reaches zero in about 50 frames.
            source.volume -= 0.02f;
        }

        if (source.volume <= 0.0f )
        {
            source.Stop();
        }
    }
}
