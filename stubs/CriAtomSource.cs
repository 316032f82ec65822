// Stand-in for CRI ADX2's sound source (CriAtomSource, a MonoBehaviour): it keeps the cue, volume,
// loop flag and play status that the scripts set and read. There is no sound device.
using UnityEngine;

public class CriAtomSource : MonoBehaviour
{
    public enum Status { Stop, Playing, PlayEnd }

    public string cueName;
    public float volume = 1;
    public bool loop;
    public Status status { get; private set; }

    public void Play() => status = Status.Playing;

    public void Play(string cue)
    {
        cueName = cue;
        Play();
    }

    public void Stop() => status = Status.Stop;
}
