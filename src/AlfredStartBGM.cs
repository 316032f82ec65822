using UnityEngine;

/// <summary>
/// Starts the second BGM once when alfredSecond becomes active and raises its volume toward 0.3.
/// </summary>
public class AlfredStartBGM : MonoBehaviour
{
    CriAtomSource source;
    public GameObject alfredSecond;
    private bool BGM2Switch;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<CriAtomSource>();

    }

    // Update is called once per frame
    void Update()
    {
        // BGM2Switch keeps Play from restarting the cue every frame.
        if (BGM2Switch == false && alfredSecond.activeSelf)
        {
            source.Play();
            BGM2Switch = true;
        }

        // Steps of 0.02 can pass 0.3 by up to one step before the check stops it.
        if (alfredSecond.activeSelf && source.volume <= 0.30)
        {
            source.volume += 0.02f;
        }
    }
}
