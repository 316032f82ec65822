/*
 * Keeps gamepad focus on one of two buttons each frame: the vertical stick flips an index between
 * the replay and stage-select buttons, and the matching Button is selected. When the replay button
 * is inactive and stage select is active, the index is forced to 1. In the scene named "Stage6
 * Boss", an active ending button is selected afterwards, so it takes focus over both.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonPadSelect : MonoBehaviour
{

    public GameObject rePlayButton;
    public GameObject stageSelectButton;
    public GameObject endingButton;

    /// <summary>
    /// 0 selects rePlayButton and 1 selects stageSelectButton. The value persists across frames.
    /// </summary>
    private int buttonNum = 0;

    [SerializeField]
    private ADXSESound SEsound;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        ControllerSelect();

        if (SceneManager.GetActiveScene().name == "Stage6 Boss")
        {
            if (endingButton.activeSelf == true)
            {
                var ButtonSelect = endingButton.GetComponent<Button>();

                ButtonSelect.Select();
            }
        }
    }

    private void ControllerSelect()
    {
        if (rePlayButton.activeSelf == true)
        {
            // Each branch requires the other index, so a held stick moves focus once and plays the
            // move sound once, not every frame.
            if (Input.GetAxis("JoystickVertical") > 0.8 && buttonNum == 0)
            {
                buttonNum = 1;
                SEsound.Play("SystemSE_Move");
            }
            if (Input.GetAxis("JoystickVertical") < -0.8 && buttonNum == 1)
            {
                buttonNum = 0;
                SEsound.Play("SystemSE_Move");
            }
        }
        else if (stageSelectButton.activeSelf == true)
        {
            buttonNum = 1;
        }

        switch (buttonNum)
        {
            case 0:
                {
                    var ButtonSelect = rePlayButton.GetComponent<Button>();

                    ButtonSelect.Select();
                }
                break;

            case 1:
                {
                    var ButtonSelect = stageSelectButton.GetComponent<Button>();

                    ButtonSelect.Select();
                }
                break;
        }
    }
}
