/*
 * Runs a gamepad stage-select screen: the stick moves a highlight over stage icons, joystick
 * button 2 opens the chosen stage's details, and a second press loads its scene. Each frame,
 * StageClearFlag reads clear flags from PlayerPrefs to decide which icons show and how far
 * countNow may cycle, through countMax. countNow indexes iconNumber, iconNumberSpeechBubble,
 * stageTheDetails and selectScenes together, so each array needs an entry for every reachable
 * index. stageSelectNow splits each frame's input between browsing and the details view, and it
 * also holds input during a four-second opening wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuUIController : MonoBehaviour
{
    public GameObject[] iconNumber;
    public GameObject[] iconNumberSpeechBubble;
    public GameObject[] stageTheDetails;

    public string[] selectScenes;

    public GameObject animation_Manager;

    public int countNow;
    public int countMax;
    /// <summary>
    /// This is the minimum number of seconds between highlight moves. selectOverNow counts up from
    /// the last move, because putSpeechBubble resets it to 0.
    /// </summary>
    public float selectInTime = 1f;
    public float selectOverNow;
    public bool countFlag;
    public bool stageSelectNow;
    public float joystickControllerH;
    public float joystickControllerV;

    public string JS_B = "joystick button 2";

    /// <summary>
    /// These are static, so every instance shares them; putSpeechBubble reuses popAnimator as a
    /// scratch reference.
    /// </summary>
    static Animator animator;
    static Animator popAnimator;

    public bool startAnimEnd;

    [SerializeField]
    private ADXSESound SEsound;

    /// <summary>
    /// Lets SelectSE play once, the first time selectOverNow reaches 0.8 seconds; nothing here sets
    /// it back to true.
    /// </summary>
    private bool SelectSESwitch;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();

        countNow = 0;
        selectOverNow = 0;

        stageSelectNow = true;

        startAnimEnd = false;

        // A mismatch is only logged, and Start carries on.
        if (iconNumber.Length != iconNumberSpeechBubble.Length)
        {
            Debug.Log("ScriptError:MenuUIController.cs　iconNumberとiconNumberSpeechBubbleの数が合いません");
        }

        //最初のNumberアイコンの色設定
        iconNumberFill();

        //最初の吹き出し設定
        putSpeechBubble();
        
        countFlag = false;
        // Browsing stays off until the coroutine sets stageSelectNow back to false four seconds
        // later. Setting countFlag to true there makes the first browse check refresh the
        // highlight even without stick input.
        StartCoroutine(countFlagTrue());

        SelectSESwitch = true;

        // The object stays off only until the first Update, which turns it on every frame.
        animation_Manager.SetActive(false);
    }

    IEnumerator countFlagTrue()
    {
        yield return new WaitForSeconds(4); //4秒待つ
        countFlag = true;
        stageSelectNow = false;
        startAnimEnd = true;
    }

    void Update()
    {   
        // Runs before any input, so countMax reflects the current flags when counter wraps
        // countNow.
        StageClearFlag();

        animation_Manager.SetActive(true);

        selectOverNow += Time.deltaTime;

        if (!stageSelectNow)
        {

            // Throttles browsing: with selectInTime at 1, a held stick moves the highlight about
            // once per second, because the refresh below resets selectOverNow to 0.
            if(selectOverNow > selectInTime)
            {
                counter();

                if (countFlag)
                {
                    iconNumberFill();
                    putSpeechBubble();
                    countFlag = false;
                }
            }

            // Pressing button 2 while browsing opens the details view; the next press, handled in
            // the else branch, loads the stage.
            if (Input.GetKeyDown("joystick button 2"))
            {
                stageSelect();
            }
                
        }
        else
        {
            if (Input.GetKeyDown("joystick button 1"))
            {
                stageSelectBack();
            }
            else if (Input.GetKeyDown("joystick button 2") && startAnimEnd == true)
            {
                stageSelectDecision();
            }
        }

        if (selectOverNow >= 0.8 && SelectSESwitch == true)
        {
            SEsound.Play("SelectSE");
            SelectSESwitch = false;
        }

    }

    /// <summary>
    /// Handles input the same way as Update, but without the StageClearFlag refresh, the
    /// animation_Manager switch or the selectOverNow increment, so it never advances the wait timer
    /// by itself.
    /// </summary>
    public void stageSelectOn()
    {
        if (!stageSelectNow)
        {

            if (selectOverNow > selectInTime)
            {
                counter();

                if (countFlag)
                {
                    iconNumberFill();
                    putSpeechBubble();
                    countFlag = false;
                }
            }

            if (Input.GetKeyDown("joystick button 2"))
            {
                stageSelect();
            }

        }
        else
        {
            if (Input.GetKeyDown("joystick button 1"))
            {
                stageSelectBack();
            }
            else if (Input.GetKeyDown("joystick button 2") && startAnimEnd == true)
            {
                stageSelectDecision();
            }
        }

        if (selectOverNow >= 0.8 && SelectSESwitch == true)
        {
            SEsound.Play("SelectSE");
            SelectSESwitch = false;
        }

    }

    void counter()
    {
        joystickControllerH = Input.GetAxis("JoystickHorizontal");
        joystickControllerV = Input.GetAxis("JoystickVertical");

        // Either axis past 0.8 moves the highlight, positive forward and negative back. The
        // positive test runs first, so it wins when the two axes disagree.
        if (joystickControllerH > 0.8 || joystickControllerV > 0.8)
        {
            SEsound.Play("SystemSE_Move");
            countNow += 1;
            countFlag = true;
            Debug.Log("No1");
        }
        else if (joystickControllerH < -0.8 || joystickControllerV < -0.8)
        {
            SEsound.Play("SystemSE_Move");
            countNow -= 1;
            countFlag = true;
            Debug.Log("No2");
        }

        // Wraps into 0 to countMax-1. With countMax 3, moving forward from 2 gives 0, and moving
        // back from 0 gives 2.
        if(countNow >= countMax)
        {
            countNow = 0;
        }
        else if (countNow < 0)
        {
            countNow = countMax - 1;
        }
        
    }

    public void iconNumberFill()
    {

        for (int i = 0; i<iconNumber.Length; i++)
        {
            // Every icon is reset to white with its first child hidden before the current one is
            // marked red with its child shown, so only one icon stays highlighted.
            iconNumber[i].GetComponent<Renderer>().material.color = Color.white;

            iconNumber[i].transform.GetChild(0).gameObject.SetActive(false);
        }

        iconNumber[countNow].GetComponent< Renderer >().material.color = new Color32(255, 47, 47, 255);

        iconNumber[countNow].transform.GetChild(0).gameObject.SetActive(true);
    }

    //吹き出しの色と飛び出す設定
    public void putSpeechBubble()
    {
        

        for (int i = 0; i < iconNumberSpeechBubble.Length; i++)
        {
            popAnimator = iconNumberSpeechBubble[i].GetComponent<Animator>();
            popAnimator.SetBool("SelectNow", false);
        }

        popAnimator = iconNumberSpeechBubble[countNow].GetComponent<Animator>();

        popAnimator.SetBool("SelectNow", true);

        // Passes the time since the last move to the bubble's "test" parameter before the reset
        // below restarts the selectInTime wait.
        popAnimator.SetFloat("test", selectOverNow);



        selectOverNow = 0;
    }

    //ステージ選択用関数
    public void stageSelect()
    {
        // The decision sound plays only when entering from browsing, not on repeat calls while the
        // details are already open.
        if (!stageSelectNow)
        {
           
            SEsound.Play("kettei");
        }

        stageSelectNow = true;

        //画面を上にシフトさせる
        animator.SetBool("StageClick", true);
        // StageNumber tells the animator which stage was chosen, and only
        // stageTheDetails[countNow] is left active.
        animator.SetInteger("StageNumber", countNow);

        for (int i = 0; i < stageTheDetails.Length; i++)
        {
            stageTheDetails[i].SetActive(false);
        }

        stageTheDetails[countNow].SetActive(true);
    }

    //ステージ選択キャンセル用関数
    public void stageSelectBack()
    {
        stageSelectNow = false;

        //画面を下にシフトさせる
        animator.SetBool("StageClick", false);

        SEsound.Play("SystemSE_Back");
    }

    //ステージ決定用関数
    public void stageSelectDecision()
    {
        // The scene load takes effect after this frame, so the lines below still run.
        SceneManager.LoadScene(selectScenes[countNow]);
        stageSelectNow = false;

        SEsound.Play("honkettei");
    }

    //ステージクリアフラグを確認して表示
    public void StageClearFlag()
    {
        // Stage 0 is always reachable, and countMax then becomes one past the highest index whose
        // flag is 1; for example, flags 1 and 2 set give countMax 3. A missing key reads as 0,
        // which hides that icon, bubble and details, while values other than 0 or 1 leave them
        // unchanged.
        countMax = 1;

        for (int i = 1; i < iconNumber.Length; i++)
        {
            string clearStage = "StageClearFlag" + i;

            if (PlayerPrefs.GetInt(clearStage) == 1)
            {
                iconNumber[i].SetActive(true);
                iconNumberSpeechBubble[i].SetActive(true);
                // Only the chosen stage's details, as stageSelect shows them.
                stageTheDetails[i].SetActive(i == countNow);

                Debug.Log(clearStage + " : " + PlayerPrefs.GetInt(clearStage));

                countMax = i + 1;
            }

            if (PlayerPrefs.GetInt(clearStage) == 0)
            {
                iconNumber[i].SetActive(false);
                iconNumberSpeechBubble[i].SetActive(false);
                stageTheDetails[i].SetActive(false);
            }
        }

    }
}
