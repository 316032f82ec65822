using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Forwards the UI slider value to the CriAtomSource volume on the same object.
/// </summary>
public class CuePlay : MonoBehaviour
{
    public Slider BGMVolSlider;
    private CriAtomSource atomSrc;

    // Start is called before the first frame update
    void Start()
    {
        atomSrc = GetComponent<CriAtomSource>();
    }

    public void OnVolSliderChanged()
    {
        // Slider range is passed through unchanged, so the slider's min and max must suit the
        // source volume range.
        atomSrc.volume = BGMVolSlider.value;
    }
}
