/*
 * Keeps a boss's HP on a UI Slider across two lives. The first time Hit drives the slider to zero
 * it sets firstdead and reborn. Update then swaps backgrounds, raises the maximum to
 * secondMaxValue and refills the bar. A second drop to zero sets Finish on alfredSecond's Animator
 * and hides this slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlfredHpSlider : MonoBehaviour
{
    public Slider hpSlider;
    public float value;
    public float maxValue;
    public float secondMaxValue;
    public bool firstdead;
    public bool reborn;
    public GameObject background;
    public GameObject background2;
    public GameObject alfredSecond;//2回目

    Animator AlfredAnime;


    private void Start()
    {
        hpSlider = this.GetComponent<Slider>();
        AlfredAnime = alfredSecond.GetComponent<Animator>();//2回目
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        if(firstdead)
        {
            Destroy(background.gameObject);
            this.background2.SetActive(true);
            maxValue = secondMaxValue;
            hpSlider.maxValue = maxValue;
        }

        if(reborn)
        {
            // The refill is 10 per frame, not per second: with secondMaxValue 100 the bar is full
            // after 10 frames, and the next block then clamps it and stops the refill.
            value += 10;
            hpSlider.value = value;
        }

        if(reborn && value>=secondMaxValue)
        {
            reborn = false;
            value = secondMaxValue;
            hpSlider.value = value;
        }
    }

    void Init()
    {
        hpSlider.maxValue = maxValue;
        hpSlider.value = value;
    }

    public void Hit(int Damege)
    {
        hpSlider.value -= Damege;

        // This check runs before the branch below sets firstdead, so the hit that ends the first
        // life cannot also end the second.
        if (hpSlider.value <= 0 && firstdead == true)
        {
            AlfredAnime.SetBool("Finish", true);
            this.gameObject.SetActive(false);
        }

        if(hpSlider.value <= 0 && firstdead == false)
        {
            firstdead = true;
            reborn = true;
            value = 0;
        }
    }
}
