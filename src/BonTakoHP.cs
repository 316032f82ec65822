/*
 * Boss HP bar on a Slider. Init copies maxValue and value into it, and Hit subtracts damage from
 * the slider directly. At zero it stores StageClearFlag1 = 1 in PlayerPrefs, sets GameClear on the
 * Animator of the object named Canvas and hides the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonTakoHP : MonoBehaviour
{
    private Slider hpSlider;
    private RectTransform rectTrans;

    public Transform target;
    public Vector2 offsetPos; 

    public float value;
    public float maxValue;

    // Start is called before the first frame update
    void Start()
    {
        hpSlider = this.GetComponent<Slider>();
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        if(target != null)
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
            // Canvas is looked up by exact name only at the moment of defeat.
            Animator anim = GameObject.Find("Canvas").GetComponent<Animator>();
            PlayerPrefs.SetInt("StageClearFlag1", 1);
            Debug.Log("StageClearFlag1 : " + PlayerPrefs.GetInt("StageClearFlag1"));
            anim.SetBool("GameClear", true);
            this.gameObject.SetActive(false);
        }
    }
}
