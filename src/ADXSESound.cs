/*
 * Adds its own CriAtomSource in Awake and plays or stops cues by name for other scripts such as
 * Block; volume starts at 0.3 in Start, then follows SEVolSlider each time its change handler
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;


public class ADXSESound : MonoBehaviour
{
    CriAtomSource atomSource; //効果音用のCriAtomSource
    public Slider SEVolSlider;

    private void Awake()
    {
        atomSource = gameObject.AddComponent<CriAtomSource>();
    }

    private void Start()
    {
       
        atomSource.volume = 0.3f;
    }


    void Update()
    {
        
    }

    public void Play(string cue)
    {
        atomSource.Play(cue);
    }

    public void Stop()
    {
        atomSource.Stop();  
    }
    public void OnSEVolSliderChanged()
    {
        atomSource.volume = SEVolSlider.value;
    }
}
