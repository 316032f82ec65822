using UnityEngine;

/// <summary>
/// Fades out the BGM once the boss slider is empty, without reborn and after firstdead.
/// </summary>
public class Stage6GameClearBGM : MonoBehaviour
{
    CriAtomSource source;
    [SerializeField] private AlfredHpSlider alfredHpSlider;
    private bool GameClear; //G

    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<CriAtomSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // GameClear stays true once set, so the fade goes on even if the slider refills.
        if (alfredHpSlider.hpSlider.value <= 0 && !alfredHpSlider.reborn && alfredHpSlider.firstdead)
        {
            GameClear = true;
        }
        
        if(GameClear)
        {
            source.volume -= 0.02f;
        }
        if(source.volume <= 0.0f )
        {
            // Stop is called on every frame after volume reaches zero.
            source.Stop();
        }
    }
}
