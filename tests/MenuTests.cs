/*
 * Checks the title screen, the stage-select menu under pad and mouse, hover spots, the cursor, the
 * option menu and the volume sliders. Menu builds a MenuUIController with three icons, each
 * holding a Highlight child, plus bubbles, detail panels and three scene names. Tests drive input
 * through Tap, Stick and Click and time through Seconds. They then read animator parameters, the
 * last cue on the shared ADXSESound, PlayerPrefs and the active scene name.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{

    [Fact]
    public void TitlePlaysItsSoundsAndLeavesOnAKeyOnceTheIntroAllowsIt()
    {
        var se = Sound();
        var title = Make("Title", "Untagged", typeof(Animator), typeof(CriAtomSource));
        Set(title.AddComponent<TitleBGM>(), "SESound", se);
        var screen = title.AddComponent<Title>();
        Set(screen, "SESound", se);
        // There is no cue at 0.4 s and OpeningWave by 0.6 s, so the opening sound starts between
        // those times.
        Seconds(0.4f);
        Assert.Null(Cue(se));
        Seconds(0.2f);
        Assert.Equal("OpeningWave", Cue(se));
        // Clearing the cue lets a later null assert prove that nothing new played.
        Source(se).cueName = null;

        // z is ignored until KeyDownOn allows input; the next z plays TitleGo, stores FirstOpen
        // and sets SceneMove.
        Tap("z");
        Assert.Null(Cue(se));
        screen.KeyDownOn();
        Tap("z");
        Assert.Equal("TitleGo", Cue(se));
        Assert.Equal(1, PlayerPrefs.GetInt("FirstOpen"));
        Assert.True(title.GetComponent<Animator>().GetBool("SceneMove"));

        // Title music is still playing after 4.5 s, and once stopped it stays stopped over a
        // frame.
        Seconds(4.5f);
        var music = title.GetComponent<CriAtomSource>();
        Assert.Equal(CriAtomSource.Status.Playing, music.status);
        music.Stop();
        Engine.Step();
        Assert.Equal(CriAtomSource.Status.Stop, music.status);
        screen.MoveScene();
        Engine.Step();
        Assert.Equal("StageSelect", Scene);

        // Called with a null animator, default state info and layer 0, Opening still loads
        // StageSelectMouse after a frame.
        new Opening().OnStateExit(null, default, 0);
        Engine.Step();
        Assert.Equal("StageSelectMouse", Scene);
        var canvas = Make("Canvas");
        foreach (var name in new[] { "Button", "Button (1)", "Button (2)" })
            Make(name, "Untagged", typeof(Button)).transform.SetParent(canvas.transform);
        // Mune selects the first of the canvas's three buttons on its first frame.
        Make("Mune").AddComponent<Mune>();
        Engine.Step();
        Assert.Equal("Button", Selected.name);
    }

    /// <summary>The stage-select menu with three stages, as its scene holds it.</summary>
    static MenuUIController Menu(ADXSESound se)
    {
        var ui = Make("MenuUIManeger", "Untagged", typeof(Animator)).AddComponent<MenuUIController>();
        ui.iconNumber = new GameObject[3];
        ui.iconNumberSpeechBubble = new GameObject[3];
        ui.stageTheDetails = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            ui.iconNumber[i] = Make("Icon" + i, "Untagged", typeof(SpriteRenderer));
            // Highlight is each icon's child 0, which Highlighted reads.
            Make("Highlight").transform.SetParent(ui.iconNumber[i].transform);
            ui.iconNumberSpeechBubble[i] = Make("Bubble" + i, "Untagged", typeof(Animator));
            ui.stageTheDetails[i] = Make("Details" + i);
        }
        // countNow indexes this array, so a count of 1 opens Stage2.
        ui.selectScenes = new[] { "Stage1", "Stage2", "Stage3" };
        ui.animation_Manager = Make("AnimationManager");
        Set(ui, "SEsound", se);
        return ui;
    }

    static bool Highlighted(MenuUIController ui, int i) => ui.iconNumber[i].transform.GetChild(0).gameObject.activeSelf;
    /// <summary>
    /// True only if exactly one details panel is active and it is panel i.
    /// </summary>
    static bool DetailsOnlyFor(MenuUIController ui, int i) =>
        System.Array.FindAll(ui.stageTheDetails, d => d.activeSelf).Length == 1 && ui.stageTheDetails[i].activeSelf;

    [Fact]
    public void PadPicksAnUnlockedStageWrappingAtBothEndsAndOpensIt()
    {
        // Clearing stage 1 unlocks icon 1 but not icon 2, giving countMax 2. The selection then
        // wraps between indices 0 and 1: right from 1 gives 0, and left from 0 gives 1.
        PlayerPrefs.SetInt("StageClearFlag1", 1);
        var se = Sound();
        var ui = Menu(se);
        var animator = ui.GetComponent<Animator>();
        Engine.Step();
        Assert.True(ui.iconNumber[1].activeSelf);
        Assert.False(ui.iconNumber[2].activeSelf);
        Assert.Equal(2, ui.countMax);
        // The stick does nothing while the intro plays.
        Stick("JoystickHorizontal", 1);
        Assert.Equal(0, ui.countNow);

        // The intro's end refreshes the icons, which holds the stick for selectInTime more.
        Seconds(5.1f);
        Stick("JoystickHorizontal", 1);
        Assert.Equal(1, ui.countNow);
        // The chosen icon is tinted (255, 47, 47) and highlighted alone, and its bubble is set to
        // SelectNow.
        Assert.Equal((Color)new Color32(255, 47, 47, 255), ui.iconNumber[1].GetComponent<Renderer>().material.color);
        Assert.True(Highlighted(ui, 1) && !Highlighted(ui, 0));
        Assert.True(ui.iconNumberSpeechBubble[1].GetComponent<Animator>().GetBool("SelectNow"));
        // Waiting 1.1 s between pushes lets the next push register.
        Seconds(1.1f);
        Stick("JoystickHorizontal", 1);
        Assert.Equal(0, ui.countNow);
        Seconds(1.1f);
        Stick("JoystickHorizontal", -1);
        Assert.Equal(1, ui.countNow);

        Tap("joystick button 2");
        Assert.True(animator.GetBool("StageClick"));
        Assert.Equal(1, animator.GetInteger("StageNumber"));
        Assert.True(DetailsOnlyFor(ui, 1));
        Assert.Equal("kettei", Cue(se));
        // Unlocking stage 2 while a stage is open leaves the shown details alone.
        PlayerPrefs.SetInt("StageClearFlag2", 1);
        Engine.Step();
        Assert.True(DetailsOnlyFor(ui, 1));
        // Button 1 closes the stage; two presses of button 2 open it again and load
        // selectScenes[1].
        Tap("joystick button 1");
        Assert.False(animator.GetBool("StageClick"));
        Assert.Equal("SystemSE_Back", Cue(se));
        Tap("joystick button 2");
        Tap("joystick button 2");
        Assert.Equal("Stage2", Scene);
    }

    [Fact]
    public void PadButtonDoesNothingBeforeTheIntroEnds()
    {
        var ui = Menu(Sound());
        Engine.Step();
        Tap("joystick button 2");
        Engine.Step();
        // Before the intro ends, button 2 neither opens a stage nor changes the scene.
        Assert.False(ui.GetComponent<Animator>().GetBool("StageClick"));
        Assert.Equal("Scene", Scene);
    }

    /// <summary>
    /// Puts the mouse at a point, then holds the left button for one frame.
    /// </summary>
    static void Click(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y);
        Tap("mouse 0");
    }

    [Fact]
    public void MouseClickOpensASpotsStageAndChallengeLoadsIt()
    {
        var ui = Menu(Sound());
        ui.gameObject.AddComponent<MouseClick>();
        var animator = ui.GetComponent<Animator>();
        Make("Main Camera", "MainCamera", typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        string[] spots = { "StageSelect Spot 3", "StageSelect Spot 1", "StageSelect challenge", "StageSelect Back" };
        // Spots sit at x 0, 2, 4 and 6 in list order. So Click(0, 0) hits Spot 3, which opens
        // index 2, and Click(4, 0) hits challenge.
        for (int i = 0; i < spots.Length; i++) Make(spots[i], "Untagged", typeof(BoxCollider2D)).transform.position = new Vector3(2 * i, 0);
        Engine.Step();

        Click(0, 0);
        Assert.Equal(2, ui.countNow);
        Assert.True(animator.GetBool("StageClick"));
        Assert.True(DetailsOnlyFor(ui, 2));
        // Clicking another spot while a stage is open keeps index 2. Back closes the stage, and
        // challenge after reopening loads Stage3.
        Click(2, 0);
        Assert.Equal(2, ui.countNow);
        Click(6, 0);
        Assert.False(animator.GetBool("StageClick"));
        Click(0, 0);
        Click(4, 0);
        Assert.Equal("Stage3", Scene);
    }

    [Fact]
    public void HoveringASpotPointsTheMenuAtItUnlessAStageIsOpen()
    {
        var se = Sound();
        var ui = Menu(se);
        var spot = Make("StageSelect Spot 2", "Untagged", typeof(BoxCollider2D)).AddComponent<StageSpotMouse>();
        spot.stagePop = Make("Pop", "Untagged", typeof(Animator));
        Set(spot, "SEsound", se);
        Seconds(4.1f);

        // Hovering Spot 2 points the menu at index 1 and highlights it, raises the pop's SelectNow
        // and plays SystemSE_Move; leaving clears SelectNow.
        spot.gameObject.SendMessage("OnMouseEnter");
        Assert.Equal(1, ui.countNow);
        Assert.True(Highlighted(ui, 1));
        Assert.True(spot.stagePop.GetComponent<Animator>().GetBool("SelectNow"));
        Assert.Equal("SystemSE_Move", Cue(se));
        spot.gameObject.SendMessage("OnMouseExit");
        Assert.False(spot.stagePop.GetComponent<Animator>().GetBool("SelectNow"));

        // With a stage opened through stageSelect, hovering leaves countNow at 0 and plays no cue.
        ui.countNow = 0;
        ui.stageSelect();
        Source(se).cueName = null;
        spot.gameObject.SendMessage("OnMouseEnter");
        Assert.Equal(0, ui.countNow);
        Assert.Null(Cue(se));
    }

    [Fact]
    public void CursorFollowsTheMouseAndSwapsOverIt()
    {
        var cursor = Make("Cursor").AddComponent<CursorManager>();
        cursor.cursorTexture = new Texture2D();
        Input.mousePosition = new Vector3(5, 6);
        // One frame moves the cursor object to the mouse position. Hovering swaps the system
        // cursor to the texture, and leaving resets it to null.
        Engine.Step();
        Assert.Equal(new Vector3(5, 6), cursor.transform.position);
        cursor.gameObject.SendMessage("OnMouseEnter");
        Assert.Same(cursor.cursorTexture, Cursor.current);
        cursor.gameObject.SendMessage("OnMouseExit");
        Assert.Null(Cursor.current);
    }

    [Fact]
    public void OptionMenuOpensWalksItsItemsStoresTheControlsAndCloses()
    {
        // With Controller 1 stored, the marker starts 2.4 left of and 0.8 above the pad button. So
        // pad at (5, 0) gives (2.6, 0.8), and mouse at the origin gives (-2.4, 0.8).
        PlayerPrefs.SetInt("Controller", 1);
        var se = Sound();
        var ui = Menu(se);
        var option = Make("Option", "Untagged", typeof(Animator)).AddComponent<OptionMenu>();
        option.active = Make("Marker");
        option.mouse = Make("Mouse", "Untagged", typeof(Button));
        option.pad = Make("Pad", "Untagged", typeof(Button));
        option.pad.transform.position = new Vector3(5, 0);
        option.back = Make("Back", "Untagged", typeof(Button));
        option.exit = Make("Exit", "Untagged", typeof(Button));
        option.BGMSlider = Make("BGM").AddComponent<Slider>();
        option.SESlider = Make("SE slider").AddComponent<Slider>();
        option.menuUI = ui.gameObject;
        Set(option, "SEsound", se);
        Engine.Step();
        Assert.Equal(new Vector3(2.6f, 0.8f), option.active.transform.position);
        // With the option menu closed, the stick moves no item and plays no cue.
        Stick("JoystickVertical", 1);
        Assert.Equal(0, option.buttonNum);
        Assert.Null(Cue(se));

        // Escape opens the menu, disables MenuUIController and plays SelectSE.
        Tap("escape");
        Assert.True(option.GetComponent<Animator>().GetBool("OptionOpen"));
        Assert.False(ui.enabled);
        Assert.Equal("SelectSE", Cue(se));
        // Pushing 1 selects Back, pushing -1 returns to Mouse, and three frames at -1 reach the
        // BGM slider.
        Stick("JoystickVertical", 1);
        Assert.Same(option.back, Selected);
        Stick("JoystickVertical", -1);
        Assert.Same(option.mouse, Selected);
        Engine.Step();
        Stick("JoystickVertical", -1, 3);
        Assert.Same(option.BGMSlider.gameObject, Selected);
        // MouseOn stores Controller 0 and moves the marker; PadOn stores 1.
        option.MouseOn();
        Assert.Equal(0, PlayerPrefs.GetInt("Controller", -1));
        Assert.Equal(new Vector3(-2.4f, 0.8f), option.active.transform.position);
        option.PadOn();
        Assert.Equal(1, PlayerPrefs.GetInt("Controller"));

        // Pad button 9 closes the menu and re-enables MenuUIController. Quit after a second escape
        // requests an exit, with the menu still enabled.
        Tap("joystick button 9");
        Assert.False(option.GetComponent<Animator>().GetBool("OptionOpen"));
        Assert.True(ui.enabled);
        Assert.Equal("SystemSE_Back", Cue(se));
        Tap("escape");
        option.Quit();
        Assert.True(Application.quitRequested);
        Assert.True(ui.enabled);
    }

    [Fact]
    public void SlidersSetTheVolumeOfTheSoundSources()
    {
        var se = Sound();
        Engine.Step();
        // After one frame the SE source sits at 0.3; the slider handler copies the slider value to
        // the source.
        Assert.Equal(0.3f, Source(se).volume);
        se.SEVolSlider = Make("SE slider").AddComponent<Slider>();
        se.SEVolSlider.value = 0.7f;
        se.OnSEVolSliderChanged();
        Assert.Equal(0.7f, Source(se).volume);
        se.Play("kettei");
        Assert.Equal(CriAtomSource.Status.Playing, Source(se).status);
        se.Stop();
        Assert.Equal(CriAtomSource.Status.Stop, Source(se).status);

        var cue = Make("Cue", "Untagged", typeof(CriAtomSource)).AddComponent<CuePlay>();
        cue.BGMVolSlider = Make("BGM slider").AddComponent<Slider>();
        cue.BGMVolSlider.value = 0.5f;
        var bgm = Make("BGM", "Untagged", typeof(CriAtomSource)).AddComponent<BGMcontrol>();
        bgm.BgmSlider = Make("Slider").AddComponent<Slider>();
        // BGMcontrol sets its slider to 0.4 on its first frame. PlayAndStopSound toggles, stopping
        // a playing source and starting a stopped one.
        Engine.Step();
        cue.OnVolSliderChanged();
        Assert.Equal(0.5f, Source(cue).volume);
        Assert.Equal(0.4f, bgm.BgmSlider.value);
        bgm.PlaySound();
        Assert.Equal(CriAtomSource.Status.Playing, Source(bgm).status);
        bgm.PlayAndStopSound();
        Assert.Equal(CriAtomSource.Status.Stop, Source(bgm).status);
        bgm.PlayAndStopSound();
        Assert.Equal(CriAtomSource.Status.Playing, Source(bgm).status);
        bgm.BgmSlider.value = 0.8f;
        bgm.OnVolSliderChanged();
        Assert.Equal(0.8f, Source(bgm).volume);
    }
}
