/*
 * Highlights a stage spot on the stage-select screen while the mouse is over it and pushes that
 * spot's index into the shared MenuUIController. Start looks up the scene object named
 * "MenuUIManeger" and caches its controller and Animator, so that object must exist before any
 * mouse callback fires. Entering the spot plays a move sound, calls stageSelect and sets the popup
 * Animator's "SelectNow"; leaving clears it.
 */
using UnityEngine;

public class StageSpotMouse : MonoBehaviour
{
    private Animator anime;
    private Animator animeUIManeger;
    /// <summary>
    /// Its Animator receives the "SelectNow" and "test" parameters; Start throws if this reference
    /// is unset.
    /// </summary>
    public GameObject stagePop;

    private GameObject menuUIManeger;
    private MenuUIController UI;

    [SerializeField]
    private ADXSESound SEsound;

    // Start is called before the first frame update
    void Start()
    {
        anime = stagePop.GetComponent<Animator>();
        // GameObject.Find matches the exact name and returns null when nothing matches, which
        // makes the next line throw.
        menuUIManeger = GameObject.Find("MenuUIManeger");
        UI = menuUIManeger.GetComponent<MenuUIController>();
        animeUIManeger = menuUIManeger.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseOver()
    {

        // Runs every frame the cursor stays on the collider, re-asserting the highlight set in
        // OnMouseEnter.
        anime.SetBool("SelectNow", true);
        anime.SetFloat("test", 0.2f);

    }
    void OnMouseEnter()
    {
        //カーソルが上に乗った時下を再生する
        if (UI.stageSelectNow == false)
        {
            // The sound is skipped while the controller's stageSelectNow flag is true.
            SEsound.Play("SystemSE_Move");
        }
        // The controller's index is updated before the highlight is set, within the same enter
        // event.
        stageSelect();
        anime.SetBool("SelectNow", true);
        anime.SetFloat("test", 0.2f);
    }
    void OnMouseExit()
    {
        //カーソルが外れた時Uniランプを消す
        anime.SetBool("SelectNow", false);
    }

    /// <summary>
    /// Maps this object's name to a stage index, e.g. "StageSelect Spot 3" sets countNow to 2, then
    /// calls iconNumberFill and putSpeechBubble. Nothing changes while the menu Animator's
    /// "StageClick" bool is true, or when the name matches none of the six cases.
    /// </summary>
    public void stageSelect()
    {
        switch (this.gameObject.name)
        {
            //街
            case "StageSelect Spot 1":
                if (animeUIManeger.GetBool("StageClick") == false)
                {
                    UI.countNow = 0;
                    UI.iconNumberFill();
                    UI.putSpeechBubble();
                    break;
                }
                else
                {
                    break;
                }
            //海底広場
            case "StageSelect Spot 2":
                if (animeUIManeger.GetBool("StageClick") == false)
                {
                    UI.countNow = 1;
                    UI.iconNumberFill();
                    UI.putSpeechBubble();
                    break;
                }
                else
                {
                    break;
                }
            //カラフル小島
            case "StageSelect Spot 3":
                if (animeUIManeger.GetBool("StageClick") == false)
                {
                    UI.countNow = 2;
                    UI.iconNumberFill();
                    UI.putSpeechBubble();
                    break;
                }
                else
                {
                    break;
                }
            //波止場
            case "StageSelect Spot 4":
                if (animeUIManeger.GetBool("StageClick") == false)
                {
                    UI.countNow = 3;
                    UI.iconNumberFill();
                    UI.putSpeechBubble();
                    break;
                }
                else
                {
                    break;
                }
            //沖合
            case "StageSelect Spot 5":
                if (animeUIManeger.GetBool("StageClick") == false)
                {
                    UI.countNow = 4;
                    UI.iconNumberFill();
                    UI.putSpeechBubble();
                    break;
                }
                else
                {
                    break;
                }
            //オリオン座
            case "StageSelect Spot 6":
                if (animeUIManeger.GetBool("StageClick") == false)
                {
                    UI.countNow = 5;
                    UI.iconNumberFill();
                    UI.putSpeechBubble();
                    break;
                }
                else
                {
                    break;
                }
        }
    }
   
}
