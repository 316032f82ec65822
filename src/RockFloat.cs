/*
 * Plays Source when Bubble becomes active and, after 5 seconds active, fades its volume by 0.01
 * per frame. While Bubble is inactive, it stops the source, resets the timer and restores the
 * volume to 0.3.
 */
using UnityEngine;

public class RockFloat : MonoBehaviour
{
    [SerializeField]
    GameObject Bubble;
    bool Switch;
    public CriAtomSource Source;
    float time;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Switch makes Play fire once per activation instead of every frame.
        if (Bubble.activeSelf == true && Switch == false)
        {
            Source.Play();
            Switch = true;
        }
        if(Bubble.activeSelf == true)
        {
            time += Time.deltaTime;
        }
        if(time >= 5)
        {
            Source.volume -= 0.01f;
        }
        if (Bubble.activeSelf == false)
        {
            Source.Stop();
            Switch = false;
            time = 0;
            Source.volume = 0.3f;
        }
    }

}
