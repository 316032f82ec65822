/*
 * Plays background music through the CriAtomSource on the same object and ties its volume to a UI
 * slider. Start seeds the slider at 0.4 and fetches the source. PlayAndStopSound toggles playback
 * from the source's status, and OnVolSliderChanged copies the slider value into the source volume.
 */
using UnityEngine;
using UnityEngine.UI;


public class BGMcontrol : MonoBehaviour
{
    [System.Serializable]
    public class BGM {
        public float bgmVol;
        }

    private CriAtomSource AtomSrc;
    private float UserBgmVol;
    private float MainVolcs;
    private string jsonstr;
    public Slider BgmSlider;

    void Start()
    {
        UserBgmVol = 0.4f;  
        AtomSrc = GetComponent("CriAtomSource") as CriAtomSource;
        BgmSlider.value = UserBgmVol;
    }

    void Update()
    {
        BGMLoad();
    }

    public void PlaySound()
    {
        if(AtomSrc!=null)
            AtomSrc.Play();
    }

    public void PlayAndStopSound()
    {
        if(AtomSrc!=null)
        {
            var AtomSrcStat = AtomSrc.status;
            // Both Stop and PlayEnd count as not playing, so a finished track restarts on the next
            // toggle instead of receiving a Stop.
            if ((AtomSrcStat == CriAtomSource.Status.Stop)||(AtomSrcStat == CriAtomSource.Status.PlayEnd))
            {
                AtomSrc.Play();
            }
            else
            {
                AtomSrc.Stop();
            }

        }
    }

    public void OnVolSliderChanged() 
    {
        AtomSrc.volume = BgmSlider.value;
    }

    public void BGMLoad()
    {
        BGM data = new BGM();
        data.bgmVol = UserBgmVol;
        JsonUtility.ToJson(data);
    }
}
