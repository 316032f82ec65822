/*
 * Boss HP bar on a Slider. Init copies maxValue and value into it, and Hit subtracts damage
 * directly. At zero the bar hides itself, stores StageClearFlag3 = 1 in PlayerPrefs and sets
 * GameClear on the Animator of the object named Canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class UmoleBotsHpSlider : MonoBehaviour
{
    Slider hpSlider;
    public Transform target;
    public float value;
    public float maxValue;

    public GameObject Umole;

    // Start is called before the first frame update
    void Start()
    {
        hpSlider = this.GetComponent<Slider>();
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        if (target != null)
        {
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

        if (hpSlider.value <= 0)
        {
            // Deactivating the object does not stop the rest of this call, so the flag and
            // animation are still set.
            this.gameObject.SetActive(false);
            Animator anim = GameObject.Find("Canvas").GetComponent<Animator>();
            PlayerPrefs.SetInt("StageClearFlag3", 1);
            anim.SetBool("GameClear", true);
        }
    }
}
