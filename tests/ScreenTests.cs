/*
 * Drives the menu, scene-change and camera scripts: the pause menu and its music submenu under pad
 * input, result-screen button selection, scene loaders, the camera-priority trigger, the HUD
 * follower in each canvas mode and the parallax background. Assertions check time scale, active
 * objects, the selected object, cue names, the loaded scene and computed positions.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : GameTest
{
    static GameObject Button(string name) => Make(name, "Untagged", typeof(Button));
    static Image Image(string name) => Make(name).AddComponent<Image>();

    [Fact]
    public void PauseFreezesTheStageAndThePadWalksItsMenus()
    {
        var se = Sound();
        var pause = Make("Pause").AddComponent<PauseMenu>();
        pause.player = Player(se, Score(se)).gameObject;
        pause.enemy = Make("Enemy");
        pause.netMove = Make("NetMove");
        pause.mouse = Image("Mouse");
        pause.pad = Image("Pad");
        pause.android = Image("Android");
        pause.pauseMenu = Image("PauseImage");
        pause.musicMenu = Make("MusicMenu", "Untagged", typeof(Canvas)).GetComponent<Canvas>();
        pause.musicMenu.gameObject.SetActive(false);
        pause.retireButton = Button("Retry");
        pause.tryButton = Button("Resume");
        pause.musicBotton = Button("Sound");
        pause.BGMSlider = Make("BGM").AddComponent<Slider>();
        pause.SESlider = Make("SE").AddComponent<Slider>();
        pause.SceneName = "Stage1";
        Set(pause, "SEsound", se);
        Engine.Step();
        Cursor.visible = false;

        // Escape pauses at time scale 0, hides player, enemy and netMove, shows the menu, mouse
        // hint and cursor, and selects Resume; button 9 unpauses, and after pausing again button 2
        // on Resume does too.
        Tap("escape");
        Assert.Equal(0, Time.timeScale);
        Assert.False(pause.player.activeSelf || pause.enemy.activeSelf || pause.netMove.activeSelf);
        Assert.True(pause.pauseMenu.gameObject.activeSelf && Cursor.visible);
        Assert.True(pause.mouse.gameObject.activeSelf);
        Assert.False(pause.pad.gameObject.activeSelf || pause.android.gameObject.activeSelf);
        Assert.Same(pause.tryButton, Selected);
        Tap("joystick button 9");
        Assert.Equal(1, Time.timeScale);
        Assert.True(pause.player.activeSelf && pause.enemy.activeSelf && pause.netMove.activeSelf);
        Assert.False(pause.pauseMenu.gameObject.activeSelf);
        Tap("escape");
        Tap("joystick button 2");
        Assert.Equal(1, Time.timeScale);

        // A vertical push of 1 selects the sound button with the move cue, and button 2 swaps the
        // pause menu for the music menu.
        Tap("escape");
        Stick("JoystickVertical", 1);
        Assert.Same(pause.musicBotton, Selected);
        Assert.Equal("SystemSE_Move", Cue(se));
        Tap("joystick button 2");
        Assert.False(pause.pauseMenu.gameObject.activeSelf);
        Assert.True(pause.musicMenu.gameObject.activeSelf);
        Stick("JoystickVertical", -1);
        Assert.Same(pause.BGMSlider.gameObject, Selected);
        // Holding right for three frames and then pushing left once leaves the BGM slider at 0.02,
        // up from its starting 0.
        Input.SetAxis("JoystickHorizontal", 1);
        Engine.Step(3);
        Stick("JoystickHorizontal", -1);
        Assert.Equal(0.02f, pause.BGMSlider.value, 4);
        Stick("JoystickVertical", 1);
        Assert.Same(pause.SESlider.gameObject, Selected);
        // Escape closes the music menu and clears MusicTrue; button 1 instead goes back from it to
        // the pause menu.
        Tap("escape");
        Assert.False(pause.musicMenu.gameObject.activeSelf || pause.MusicTrue);
        Tap("escape");
        Tap("joystick button 2");
        Assert.True(pause.musicMenu.gameObject.activeSelf);
        Tap("joystick button 1");
        Assert.True(pause.pauseMenu.gameObject.activeSelf);
        Assert.False(pause.musicMenu.gameObject.activeSelf);

        // Three downward pushes bring the selection back to Resume; after an extra frame, one more
        // push selects Retry, and pressing it restores time scale 1 and loads SceneName, Stage1.
        Stick("JoystickVertical", -1, 3);
        Assert.Same(pause.tryButton, Selected);
        Engine.Step();
        Stick("JoystickVertical", -1);
        Assert.Same(pause.retireButton, Selected);
        Tap("joystick button 2");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Stage1", Scene);
    }

    [Fact]
    public void ResultButtonsFollowTheStickAndScreensLoadTheirScenes()
    {
        var se = Sound();
        var select = Make("Select").AddComponent<ButtonPadSelect>();
        select.rePlayButton = Button("Replay");
        select.stageSelectButton = Button("StageSelect");
        select.endingButton = Button("Ending");
        Set(select, "SEsound", se);
        Engine.Step();
        Assert.Same(select.rePlayButton, Selected);
        // The selection moves once on holding the stick, and the next held frame plays no cue.
        Input.SetAxis("JoystickVertical", 1);
        Engine.Step();
        Source(se).cueName = null;
        Engine.Step();
        Input.SetAxis("JoystickVertical", 0);
        Assert.Same(select.stageSelectButton, Selected);
        Assert.Null(Cue(se));
        Stick("JoystickVertical", -1);
        Assert.Same(select.rePlayButton, Selected);
        Assert.Equal("SystemSE_Move", Cue(se));
        // Deactivating the selected button moves the selection to the stage select button.
        select.rePlayButton.SetActive(false);
        Engine.Step();
        Assert.Same(select.stageSelectButton, Selected);

        var move = Make("Move").AddComponent<ScenesMove>();
        move.SceneName = "Stage6 Boss";
        move.Move();
        Engine.Step();
        Assert.Equal("Stage6 Boss", Scene);
        // In the Stage6 Boss scene a new selector starts on the ending button instead of replay.
        select = Make("Select").AddComponent<ButtonPadSelect>();
        select.rePlayButton = Button("Replay");
        select.stageSelectButton = Button("StageSelect");
        select.endingButton = Button("Ending");
        Engine.Step();
        Assert.Same(select.endingButton, Selected);
        Make("Pad").AddComponent<ScenesMoveGamePad>();
        Tap("joystick button 2");
        Assert.Equal("StageSelectMouse", Scene);
        // Ending's state exit loads Title.
        new Ending().OnStateExit(null, default, 0);
        Engine.Step();
        Assert.Equal("Title", Scene);
    }

    [Fact]
    public void CameraSwitchHudFollowerAndParallaxTrackTheirTargets()
    {
        var vcam = Make("VCam").AddComponent<CinemachineVirtualCamera>();
        // SwitchCamera leaves priority 10 for an untagged object, raises it to 100 when a
        // Switch-tagged object enters and drops it to 5 when it leaves.
        var zone = Make("Zone", "Untagged", typeof(BoxCollider2D)).AddComponent<SwitchCamera>();
        zone.vCamera = vcam;
        Engine.Contact("OnTriggerEnter2D", zone.gameObject, Make("Rock", "Untagged", typeof(BoxCollider2D)));
        Assert.Equal(10, vcam.Priority);
        var trigger = Make("Switch", "Switch", typeof(BoxCollider2D));
        Engine.Contact("OnTriggerEnter2D", zone.gameObject, trigger);
        Assert.Equal(100, vcam.Priority);
        Engine.Contact("OnTriggerExit2D", zone.gameObject, trigger);
        Assert.Equal(5, vcam.Priority);

        Make("Main Camera", "MainCamera", typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        var canvas = Make("Canvas", "Untagged", typeof(RectTransform), typeof(Canvas)).GetComponent<Canvas>();
        canvas.transform.position = new Vector3(1, 1);
        // With the canvas at (1, 1) and the target at (3, 4), the HUD's (4, 5.5) equals the
        // screen-space local position (3, 4.5) plus the canvas position; in world space it turns
        // to face -z and keeps its position.
        var hud = Make("Hud", "Untagged", typeof(RectTransform)).AddComponent<UIController>();
        var target = Make("Target").transform;
        target.position = new Vector3(3, 4);
        Set(hud, "canvas", canvas);
        Set(hud, "targetTfm", target);
        Engine.Step();
        Assert.Equal(new Vector3(4, 5.5f), hud.transform.position);
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        Engine.Step();
        Assert.Equal(new Vector3(3, 4.5f), hud.transform.localPosition);
        canvas.renderMode = RenderMode.WorldSpace;
        hud.transform.position = Vector3.zero;
        Engine.Step();
        Assert.Equal(-1, hud.transform.forward.z, 4);
        Assert.Equal(Vector3.zero, hud.transform.position);

        var background = Make("Background").AddComponent<BackgroundManager>();
        background.playerObject = target.gameObject;
        background.backGroundObject = new[] { Make("Far"), Make("Near") };
        // Each layer's x moves opposite the player, scaled by backGroundObjectSpeedSide: -3 × 0.5
        // = -1.5 for Far, and -(-2) × 2 = 4 for Near.
        background.backGroundObjectSpeedSide = new[] { 0.5f, 2 };
        background.backGroundSpeed = new[] { 0.25f, 1 };
        background.offsetHeight = new[] { 1f, 0 };
        Engine.Step();
        Assert.False(background.error);
        Assert.Equal(new Vector3(-1.5f, -2), background.backGroundObject[0].transform.position);
        target.position = new Vector3(-2, 0);
        Engine.Step();
        Assert.Equal(new Vector3(4, 0), background.backGroundObject[1].transform.position);
        var uneven = Make("Uneven").AddComponent<BackgroundManager>();
        uneven.playerObject = target.gameObject;
        uneven.backGroundObject = new[] { Make("Layer") };
        // Settings arrays longer than the object array set error.
        uneven.backGroundObjectSpeedSide = uneven.backGroundSpeed = uneven.offsetHeight = new[] { 1f, 1 };
        Engine.Step();
        Assert.True(uneven.error);
    }
}
