/*
 * Opens and closes an options panel with joystick button 9 or Escape. While the panel is open, the
 * MenuUIController on menuUI is disabled so its input stops. Meanwhile the stick moves a focus
 * index over six controls, and the matching Selectable is selected every frame. MouseOn and PadOn
 * store the input choice in the Controller PlayerPrefs key and move the active marker beside the
 * chosen button, and Start places that marker from the saved value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OptionMenu : MonoBehaviour
{
    private Animator anime;
    public GameObject active;
    public GameObject mouse, pad, back, exit;
    public Slider BGMSlider, SESlider;
    /// <summary>
    /// The marker sits at the button's position minus this offset; for a button at (0, 0, 0), that
    /// is (-2.4, 0.8, 0).
    /// </summary>
    private Vector3 offset = new Vector3(2.4f, -0.8f, 0);
    private bool open = false;

    /// <summary>
    /// The focus index maps 0 to mouse, 1 to pad, 2 to BGMSlider, 3 to SESlider, 4 to back and 5 to
    /// exit.
    /// </summary>
    public int buttonNum = 0;
    // The stick's vertical value last frame: a held stick moves the selection once.
    private float lastVertical;

    [SerializeField]
    private ADXSESound SEsound;

    private bool SelectSESwitch;

    public GameObject menuUI;

    // Start is called before the first frame update
    void Start()
    {
        anime = GetComponent<Animator>();
        SetActivePosition();

    }

    // Update is called once per frame
    void Update()
    {
        if (!open)
        {
            if (Input.GetKeyDown("joystick button 9") || Input.GetKeyDown(KeyCode.Escape))
            {
                // OpenMenu runs first, and focus returns to the mouse button on each key opening.
                // Closing keeps the last index.
                OpenMenu();
                buttonNum = 0;
            }
        }
        else
        {
            if (Input.GetKeyDown("joystick button 9") || Input.GetKeyDown(KeyCode.Escape))
            {
                CloseMenu();
            }
        }

        if (open)
        {
            ControllerSelect();
        }
    }

    public void OpenMenu()
    {
        anime.SetBool("OptionOpen", true);

        // Disabling the component stops its Update, so the stick and buttons no longer move the
        // stage highlight under the panel.
        menuUI.GetComponent<MenuUIController>().enabled = false;


        SEsound.Play("SelectSE");

        open = true;
    }

    public void CloseMenu()
    {
        anime.SetBool("OptionOpen", false);

        menuUI.GetComponent<MenuUIController>().enabled = true;

        SEsound.Play("SystemSE_Back");

        open = false;
    }

    public void Quit()
    {
        menuUI.GetComponent<MenuUIController>().enabled = true;
        // Application.Quit is ignored in the Unity editor, where this call leaves stage select
        // usable again.
        UnityEngine.Application.Quit();
    }

    public void MouseOn()
    {
        active.transform.position = mouse.transform.position - offset;
        PlayerPrefs.SetInt("Controller", 0);

        SEsound.Play("kettei");
    }

    public void PadOn()
    {
        active.transform.position = pad.transform.position - offset;
        PlayerPrefs.SetInt("Controller", 1);

        SEsound.Play("kettei");
    }

    private void SetActivePosition()
    {
        // A missing key reads as 0, so on first run the marker goes to the mouse button. Any other
        // value besides 0 or 1 leaves the marker where the scene placed it.
        if (PlayerPrefs.GetInt("Controller") == 0)
        {
            active.transform.position = mouse.transform.position - offset;
        }

        else if (PlayerPrefs.GetInt("Controller") == 1)
        {
            active.transform.position = pad.transform.position - offset;
        }

    }

    private void ControllerSelect()
    {
        // Acts only on the frame the stick crosses 0.8, because lastVertical holds the previous
        // frame's value, so a stick held at 1.0 moves focus once.
        if (Input.GetAxis("JoystickVertical") > 0.8 && lastVertical <= 0.8)
        {
            // Positive moves go from 2 to 1, from 3 to 2, and from 4 or 5 to 3. From the top row,
            // 0 or 1 wraps to 4 or 5 in the same column.
            if (buttonNum == 0)
            {
                buttonNum = 4;
                SEsound.Play("SystemSE_Move");
            }
            else if (buttonNum == 1)
            {
                buttonNum = 5;
                SEsound.Play("SystemSE_Move");
            }
            else if (buttonNum == 4 || buttonNum == 5)
            {
                buttonNum = 3;
                SEsound.Play("SystemSE_Move");
            }
            else if (buttonNum == 3)
            {
                buttonNum = 2;
                SEsound.Play("SystemSE_Move");
            }
            else if (buttonNum == 2)
            {
                buttonNum = 1;
                SEsound.Play("SystemSE_Move");
            }
        }

        if (Input.GetAxis("JoystickVertical") < -0.8 && lastVertical >= -0.8)
        {
            // Negative moves run the other way: 0 or 1 to 2, 2 to 3, 3 to 4, and 4 or 5 back to 0
            // or 1 in the same column. For example, three moves from BGM (2) give 3, then 4, then
            // 0.
            if (buttonNum == 4)
            {
                buttonNum = 0;
                SEsound.Play("SystemSE_Move");
            }
            else if (buttonNum == 5)
            {
                buttonNum = 1;
                SEsound.Play("SystemSE_Move");
            }
            else if (buttonNum == 1 || buttonNum == 0)
            {
                buttonNum = 2;
                SEsound.Play("SystemSE_Move");
            }
            else if (buttonNum == 2)
            {
                buttonNum = 3;
                SEsound.Play("SystemSE_Move");
            }
            else if (buttonNum == 3)
            {
                buttonNum = 4;
                SEsound.Play("SystemSE_Move");
            }
        }
        lastVertical = Input.GetAxis("JoystickVertical");

        // Horizontal input has no edge check, but neither target (1 or 5) has a further move
        // right, so a held stick changes focus and plays the sound once. Indexes 2 and 3 ignore
        // horizontal input here.
        if (Input.GetAxis("JoystickHorizontal") > 0.8)
        {
            if (buttonNum == 0)
            {
                buttonNum = 1;
                SEsound.Play("SystemSE_Move");
            }

            if (buttonNum == 4)
            {
                buttonNum = 5;
                SEsound.Play("SystemSE_Move");
            }
        }

        if (Input.GetAxis("JoystickHorizontal") < -0.8)
        {
            if (buttonNum == 1)
            {
                buttonNum = 0;
                SEsound.Play("SystemSE_Move");
            }

            if (buttonNum == 5)
            {
                buttonNum = 4;
                SEsound.Play("SystemSE_Move");
            }
        }

        // Re-asserts focus on the current index every frame, whatever else changed the selected UI
        // object.
        switch (buttonNum)
        {
            case 0:
                {
                    var ButtonSelect = mouse.GetComponent<Button>();

                    ButtonSelect.Select();
                }
                break;

            case 1:
                {
                    var ButtonSelect = pad.GetComponent<Button>();

                    ButtonSelect.Select();
                }
                break;

            case 2:
                {
                    var ButtonSelect = BGMSlider.GetComponent<Slider>();

                    ButtonSelect.Select();
                }
                break;

            case 3:
                {
                    var ButtonSelect = SESlider.GetComponent<Slider>();

                    ButtonSelect.Select();
                }
                break;

            case 4:
                {
                    var ButtonSelect = back.GetComponent<Button>();

                    ButtonSelect.Select();
                }
                break;

            case 5:
                {
                    var ButtonSelect = exit.GetComponent<Button>();

                    ButtonSelect.Select();
                }
                break;
        }
    }
}
