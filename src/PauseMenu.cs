/*
 * Pauses a stage. Joystick button 9 or Escape toggles between Pause and GameReStart. Pause hides
 * player, enemy and netMove, shows the pause panel with the help image matching the player's
 * PlayerController.controllerSwitch, and sets Time.timeScale to 0; GameReStart undoes all of it.
 * While paused, the stick moves buttonNum over three buttons, and joystick button 2 runs the
 * chosen one: reload the stage, resume, or open the sound submenu. With MusicTrue set, the stick
 * switches between the BGM and SE sliders and nudges their values, and joystick button 1 returns
 * to the pause panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// Holds true between Pause and GameReStart, and ControllerSelect and the button 2 actions run
    /// only while it is set.
    /// </summary>
    private bool isPause;

    //SceneManager.LoadScene()に入れるシーンの名前を入力してください
    public string SceneName = "SceneName";

    public GameObject enemy;//敵オブジェクト
    public GameObject player;//自分オブジェクト

    //PlayerPrefs.GetInt("Controller")のステータスに応じて、どの操作方法を表示するか決める
    public Image mouse, pad, android;

    //ポーズ画面全体
    public Image pauseMenu;

    //ポーズ画面の説明表示オブジェクト
    public Canvas musicMenu;

    //透明なPositionButton.csがアタッチされたObject
    public GameObject netMove;

    //リトライボタンとステージセレクトボタンのオブジェクト
    public GameObject retireButton, tryButton;

    //BGMとSEの音量オブジェクト
    public GameObject musicBotton;
    public Slider BGMSlider, SESlider;

    //BGMとSEのコントローラー操作判定変数
    public bool MusicTrue;

    [SerializeField]
    private ADXSESound SEsound;

    void Start()
    {
        pauseMenu.gameObject.SetActive(false);
    }

    void Update()
    {
        //ポーズ画面の表示
        if (!isPause)
        {
            // Either key toggles pause; pressing it in the sound submenu resumes and closes it.
            if (Input.GetKeyDown("joystick button 9") || Input.GetKeyDown(KeyCode.Escape))
            {
                Pause();
            }
        }
        else
        {
            if (Input.GetKeyDown("joystick button 9") || Input.GetKeyDown(KeyCode.Escape))
            {
                GameReStart();
            }
        }

        // Update keeps running while timeScale is 0, so menu input still works when paused.
        if (isPause)
        {
            ControllerSelect();
        }

        //ポーズメニューを開いてる状態でボタン2をおしたらポーズメニューの処理を実行する
        if (Input.GetKeyDown("joystick button 2") && isPause == true && MusicTrue == false)
        {
            // Index 0 reloads SceneName, 1 resumes and 2 opens the sound submenu. The MusicTrue
            // test keeps this from firing while the sliders have focus.
            if (buttonNum == 0)
            {
                Retire();
            }
            else if (buttonNum == 1)
            {
                GameReStart();
            }
            else if (buttonNum == 2)
            {
                MusicMenu();
            }
        }

        //オプションメニューを開いてる状態でボタン1をおしたら処理を実行する
        if (Input.GetKeyDown("joystick button 1") && MusicTrue == true)
        {
            EndMusicMenue();
        }

    }
    //ポーズメニューを開く
    public void Pause()
    {
        OpSwitch();

        player.gameObject.SetActive(false);
        enemy.gameObject.SetActive(false);
        pauseMenu.gameObject.SetActive(true);
        netMove.gameObject.SetActive(false);

        isPause = true;

        Cursor.visible = true;
        // Stops time-scaled movement and physics steps; Retire and GameReStart set the scale back
        // to 1.
        Time.timeScale = 0f;
    }

    //ポーズメニューを閉じる
    public void GameReStart()
    {
        // Must run before pauseMenu is hidden, because EndMusicMenue turns the panel back on; in
        // the other order, the panel would stay visible after resuming.
        EndMusicMenue();
        player.gameObject.SetActive(true);
        enemy.gameObject.SetActive(true);
        pauseMenu.gameObject.SetActive(false);
        netMove.gameObject.SetActive(true);

        isPause = false;

        Cursor.visible = true;
        Time.timeScale = 1f;
    }

    //ポーズメニュー内のオプションメニューを開く
    public void MusicMenu()
    {
        pauseMenu.gameObject.SetActive(false);
        musicMenu.gameObject.SetActive(true);

        MusicTrue = true;
    }

    //ポーズメニュー内のオプションメニューを閉じる
    public void EndMusicMenue()
    {
        pauseMenu.gameObject.SetActive(true);
        musicMenu.gameObject.SetActive(false);

        MusicTrue = false;
    }

    //PlayerControllerのcontrollerSwitchに応じて、どの操作方法を表示するか決める
    public void OpSwitch()
    {
        // The android image is hidden in both branches.
        if (player.GetComponent<PlayerController>().controllerSwitch == true)
        {
            mouse.gameObject.SetActive(true);
            pad.gameObject.SetActive(false);
            android.gameObject.SetActive(false);
        }
        else if (player.GetComponent<PlayerController>().controllerSwitch == false)
        {
            mouse.gameObject.SetActive(false);
            pad.gameObject.SetActive(true);
            android.gameObject.SetActive(false);
        }
    }

    //ステージをリトライする
    public void Retire()
    {
        // timeScale is global and survives a scene load, so it is reset first; otherwise the
        // reloaded stage would start frozen.
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneName);
    }

    /// <summary>
    /// Starts on the resume button and is not reset by Pause, so reopening keeps the last
    /// highlight. MbuttonNum uses 0 for BGMSlider and 1 for SESlider.
    /// </summary>
    private int buttonNum = 1;
    public int MbuttonNum = 1;
    // The stick's vertical value last frame: a held stick moves the selection once.
    private float lastVertical;

    private void ControllerSelect()
    {
        // Checks for an edge against lastVertical, so focus moves once per push. Positive steps go
        // 0 to 1 to 2 and negative steps go back, with no wrap at either end.
        if (Input.GetAxis("JoystickVertical") > 0.8 && lastVertical <= 0.8)
        {
            if (MusicTrue == false)
            {
                if (buttonNum == 0)
                {
                    buttonNum = 1;
                    SEsound.Play("SystemSE_Move");
                }
                else if (buttonNum == 1)
                {
                    buttonNum = 2;
                    SEsound.Play("SystemSE_Move");
                }
            }
            else if(MusicTrue == true)
            {
                if (MbuttonNum == 0)
                {
                    MbuttonNum = 1;
                    SEsound.Play("SystemSE_Move");
                }
            }
        }

        if (Input.GetAxis("JoystickVertical") < -0.8 && lastVertical >= -0.8)
        {
            if (MusicTrue == false)
            {
                if (buttonNum == 1)
                {
                    buttonNum = 0;
                    SEsound.Play("SystemSE_Move");
                }
                else if (buttonNum == 2)
                {
                    buttonNum = 1;
                    SEsound.Play("SystemSE_Move");
                }
            }
            else if(MusicTrue == true)
            {
                if (MbuttonNum == 1)
                {
                    MbuttonNum = 0;
                    SEsound.Play("SystemSE_Move");
                }
            }
        }
        // This value updates only while paused, since ControllerSelect runs only then.
        lastVertical = Input.GetAxis("JoystickVertical");

        // Slider steps are per frame and not scaled by Time.deltaTime, so they still apply with
        // timeScale at 0. At 60 frames per second, a held stick changes the value by 0.6 each
        // second, within the slider's own min and max.
        if (Input.GetAxis("JoystickHorizontal") > 0.8 && MusicTrue == true)
        {
            if (MbuttonNum == 0)
            {
                BGMSlider.value += 0.01f;
            }
            else if (MbuttonNum == 1)
            {
                SESlider.value += 0.01f;
            }
        }

        if (Input.GetAxis("JoystickHorizontal") < -0.8 && MusicTrue == true)
        {
            if (MbuttonNum == 0)
            {
                BGMSlider.value -= 0.01f;
            }
            else if (MbuttonNum == 1)
            {
                SESlider.value -= 0.01f;
            }
        }

        // The slider selection runs only while the submenu is open, and there it wins.
        switch (buttonNum)
        {
            case 0:
                {
                    var ButtonSelect = retireButton.GetComponent<Button>();

                    ButtonSelect.Select();
                }
                break;

            case 1:
                {
                    var ButtonSelect = tryButton.GetComponent<Button>();

                    ButtonSelect.Select();
                }
                break;

            case 2:
                {
                    var ButtonSelect = musicBotton.GetComponent<Button>();

                    ButtonSelect.Select();
                }
                break;
        }

        if (MusicTrue)
        switch (MbuttonNum)
        {
            case 0:
                {
                    var ButtonSelect = BGMSlider.GetComponent<Slider>();

                    ButtonSelect.Select();
                }
                break;

            case 1:
                {
                    var ButtonSelect = SESlider.GetComponent<Slider>();

                    ButtonSelect.Select();
                }
                break;
        }
    }
}
