/*
 * Moves the object left 0.02 units per frame in a repeating 3.9-second cycle. It moves until 2.3
 * s, stays paused until 3.9 s, and then the timer resets to zero.
 */
using UnityEngine;

public class BonsenLeft : MonoBehaviour
{
    bool stopMotion;
    float time;
    void Start()
    {
        stopMotion = false;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if(stopMotion == false)
        {
            transform.Translate(-0.02f, 0, 0);
        }
        if (time> 2.3f && time < 3.9f)
        {
            stopMotion = true;
        }
        if (stopMotion == true)
        {
            transform.Translate(0, 0, 0);
        }
        if (time >= 3.9f)
        {
            stopMotion = false;
            time = 0;
        }
    }
}
