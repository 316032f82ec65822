using UnityEngine;

/// <summary>
/// Plays the opening SE after 0.5 s and starts the title BGM after 5 s, each once.
/// </summary>
public class TitleBGM : MonoBehaviour
{
    CriAtomSource source;
    float time = 0;
    bool SoundSwitch;
    bool SESwitch; //オープニングSE用

    [SerializeField] private ADXSESound SESound; //オープニングSE用

    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<CriAtomSource>();
        SoundSwitch = true;
        SESwitch = true;
    }

    // Update is called once per frame
    void Update()
    {
        // time starts counting when the scene's first Update runs.
        time += Time.deltaTime;

        if (time > 5.0 && SoundSwitch)
        {
            source.Play();
            SoundSwitch = false;
        }



        if (time > 0.5 && SESwitch)
        {
            SESound.Play("OpeningWave");
            SESwitch = false;
        }

    }
}
