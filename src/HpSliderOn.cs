/*
 * Hides hpSlider at start and shows it once this object's trigger meets an object named
 * HpSliderOn. Nothing here hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class HpSliderOn : MonoBehaviour
{
    public GameObject hpSlider;

    void Start()
    {
        hpSlider.SetActive(false);
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name == "HpSliderOn")
        {
            hpSlider.SetActive(true);
        }
    }
}
