using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Jitters the object around its local position for a set time, then puts it back.
/// </summary>
public class ShakeBar : MonoBehaviour
{
    // The rest position, saved by the first of overlapping shakes and put back by the last.
    Vector3 pos;
    int shakes;

    public void Shake(float duration, float magnitude)//HP減少に使う変数
    {
        StartCoroutine(DoShake(duration, magnitude));
    }
    IEnumerator DoShake(float duration, float magnitude)
    {
        if (shakes++ == 0) pos = transform.localPosition;
        float elapsed = 0f;

        while (elapsed < duration)
        {
            // Each frame the offset is random in ±magnitude on each axis, so with magnitude 5 x
            // lies in pos.x−5 to pos.x+5.
            float x = pos.x + Random.Range(-1f, 1f) * magnitude;
            float y = pos.y + Random.Range(-1f, 1f) * magnitude;

            transform.localPosition = new Vector3(x, y, pos.z);

            // Uses scaled time, so at timeScale 0 the loop never ends.
            elapsed += Time.deltaTime;

            yield return null;
        }

        // Not reached if the coroutine is stopped or the object disabled, which leaves the bar
        // offset and the count of shakes up.
        if (--shakes == 0) transform.localPosition = pos;
    }
}
