/*
 * Follows tearmarine pickups into the score, medals lost during a stage, medal and count values
 * saved to PlayerPrefs on clearing and read back on result screens, the clear trigger with its
 * jingle and scene change, and stage music reacting to the player. Per-stage scripts are found by
 * name through reflection, and their fields are wired with Set before the first frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgressTests : GameTest
{
    [Fact]
    public void TouchingATearmarineTakesItAndRaisesTheScore()
    {
        var se = Sound();
        var score = Score(se);
        var text = score.Score_Obj.GetComponent<Text>();
        var player = Make("player", "Player", typeof(CircleCollider2D));
        player.AddComponent<TearmarineCount>().canvas = score.GetComponent<Canvas>();
        var pickup = Make("Tearmarine", "Tearmarine", typeof(CircleCollider2D), typeof(Tearmarine));
        Engine.Step();

        Engine.Contact("OnTriggerEnter2D", player, pickup);
        Engine.Step(2);

        Assert.False(pickup);
        Assert.Equal("1", text.text);
        Assert.Equal("TearMarineGet", Cue(se));
        Assert.Equal(new Color(0, 0, 0, 1), text.color);
        Source(se).cueName = null;
        // Each Arcmarine adds 50, taking the slider from 1 to 51, but this first one plays no cue;
        // after 0.1 s further pickups play TearMarineGet.
        Engine.Contact("OnTriggerEnter2D", player, Make("Arcmarine", "Arcmarine", typeof(CircleCollider2D)));
        Assert.Equal(51, score.ScoreSlider.value);
        Assert.Null(Cue(se));
        Seconds(0.1f);
        // Six more would make 1 + 7 × 50 = 351, yet the text is expected to read 300 and turn red.
        for (int i = 0; i < 6; i++) Engine.Contact("OnTriggerEnter2D", player, Make("Arcmarine", "Arcmarine", typeof(CircleCollider2D)));
        Assert.Equal("TearMarineGet", Cue(se));
        Engine.Step(2);
        Assert.Equal("300", text.text);
        Assert.Equal(new Color(1, 0, 0, 1), text.color);

        // A Tearmarine with a destoryEffect spawns it at its own position, (2, 2).
        var shiny = Make("Tearmarine", "Tearmarine", typeof(CircleCollider2D)).AddComponent<Tearmarine>();
        shiny.destoryEffect = Engine.Prefab(new GameObject("Sparkle"));
        shiny.transform.position = new Vector3(2, 2);
        Engine.Contact("OnTriggerEnter2D", player, shiny.gameObject);
        Assert.Equal(new Vector3(2, 2), GameObject.Find("Sparkle(Clone)").transform.position);
    }

    [Fact]
    public void MedalsAreLostOnceOnTheFirstSpecialAttackAndTheFirstHit()
    {
        var medal = Stage(Sound());
        Make("Base").AddComponent<MedalBase>();
        PlayerPrefs.SetInt("Stage3HissatuMedal", 1);
        PlayerPrefs.SetInt("TearmarineCount", 9);
        // On the first frame Stage3HissatuMedal, Stage5ClearMedal and TearmarineCount are all
        // stored as 0.
        Engine.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("Stage3HissatuMedal", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("Stage5ClearMedal", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("TearmarineCount", -1));

        // A special attack loses only hissatumedal, a hit only damagemedal; values set back to 1
        // afterwards stay, so each loss happens once.
        medal.playerController.Deathblow = true;
        Engine.Step();
        Assert.Equal(0, medal.hissatumedal);
        Assert.Equal(1, medal.damagemedal);
        medal.playerHp.Damage = true;
        Engine.Step();
        Assert.Equal(0, medal.damagemedal);
        medal.hissatumedal = medal.damagemedal = 1;
        Engine.Step();
        Assert.Equal(1, medal.hissatumedal);
        Assert.Equal(1, medal.damagemedal);
        Assert.Equal(1, medal.clearmedal);
    }

    static readonly int[] ImportStages = { 2, 4, 5 };

    [Fact]
    public void ClearingAStageSavesTheHeldMedalsAndTheCountOnce()
    {
        var se = Sound();
        var medal = Stage(se);
        // With damagemedal 0, Stage4DamageMedal stays unwritten while Stage2's earlier value
        // survives.
        medal.damagemedal = 0;
        medal.GetComponent<TearmarineScore>().score_num = 12;
        PlayerPrefs.SetInt("Stage2DamageMedal", 1);
        var goal = Make("Goal", "Untagged", typeof(BoxCollider2D), typeof(CriAtomSource)).AddComponent<StageGameClearBGM>();
        var saver = Make("Saver");
        foreach (int n in ImportStages)
        {
            var import = saver.AddComponent(Script("ImportCsv" + n));
            Set(import, "medal_sco", medal);
            Set(import, "StageGameClearBGM", goal);
        }
        var count = saver.AddComponent<TearmarineImportCsv>();
        count.tearmarineScore = medal.GetComponent<TearmarineScore>();
        Set(count, "stageGameClearBGM", goal);
        Engine.Step();
        Assert.Equal(-1, PlayerPrefs.GetInt("Stage4ClearMedal", -1));

        // Reaching the goal stores the clear and Hissatu medals for stages 2, 4 and 5 and the
        // count 12; later edits survive further frames, so saving happens once.
        Engine.Contact("OnTriggerEnter2D", goal.gameObject, medal.playerController.gameObject);
        Engine.Step();
        foreach (int n in ImportStages)
        {
            Assert.Equal(1, PlayerPrefs.GetInt($"Stage{n}ClearMedal"));
            Assert.Equal(1, PlayerPrefs.GetInt($"Stage{n}HissatuMedal"));
        }
        Assert.Equal(1, PlayerPrefs.GetInt("Stage2DamageMedal"));
        Assert.Equal(-1, PlayerPrefs.GetInt("Stage4DamageMedal", -1));
        Assert.Equal(12, PlayerPrefs.GetInt("TearmarineCount"));
        PlayerPrefs.SetInt("Stage5ClearMedal", 0);
        PlayerPrefs.SetInt("TearmarineCount", 3);
        Engine.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("Stage5ClearMedal"));
        Assert.Equal(3, PlayerPrefs.GetInt("TearmarineCount"));
    }

    [Fact]
    public void SavedMedalsRaiseTheGaugeAndDarkenTheLostOnes()
    {
        var se = Sound();
        var unset = Score(se);
        // Before any TearmarineCount is stored, the export leaves score_num at 5.
        unset.score_num = 5;
        Make("Loader").AddComponent<TearmarineExportCsv>().tearmarineScore = unset;
        Engine.Step();
        Assert.Equal(5, unset.score_num);

        PlayerPrefs.SetInt("TearmarineCount", 12);
        var loader = Make("Loader").AddComponent<TearmarineExportCsv>();
        var scores = new TearmarineScore[6];
        var exporters = Make("Exporters");
        // Each stage n gets an ExportCsv script (unnumbered for stage 1) and a GameResult script,
        // and its damage medal is stored as 0.
        for (int n = 1; n <= 5; n++)
        {
            PlayerPrefs.SetInt($"Stage{n}DamageMedal", 0);
            var export = exporters.AddComponent(Script(n == 1 ? "ExportCsv" : "ExportCsv" + n));
            Set(export, "score", scores[n] = Score(se));
            var result = Make("Result").AddComponent(Script("GameResult" + n));
            foreach (var image in new[] { "ClearImage", "DamageImage", "HissatsuImage" }) Set(result, image, Make(image, "Untagged", typeof(Image)));
        }
        loader.tearmarineScore = scores[1];
        Engine.Step();
        // All five gauges get a maximum of 500; the first, tied to the loader, shows the stored
        // 12.
        for (int n = 1; n <= 5; n++) Assert.Equal(500, scores[n].ScoreSlider.maxValue);
        Assert.Equal(12, scores[1].ScoreSlider.value);
        foreach (var result in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            // Each result screen greys the damage image to (10, 10, 10) and leaves the Hissatsu
            // image, whose key was never set, white.
            if (!result.GetType().Name.StartsWith("GameResult")) continue;
            Assert.Equal((Color)new Color32(10, 10, 10, 255), Image(result, "DamageImage").color);
            Assert.Equal(Color.white, Image(result, "HissatsuImage").color);
        }
    }

    /// <summary>
    /// Finds a game script type by name in the assembly holding Medal; Assembly.GetType returns
    /// null if none matches.
    /// </summary>
    static Type Script(string name) => typeof(Medal).Assembly.GetType(name);
    static Image Image(object result, string field) => ((GameObject)result.GetType().GetField(field).GetValue(result)).GetComponent<Image>();

    [Fact]
    public void ReachingTheGoalClearsTheStagePlaysTheJingleAndLoadsTheResult()
    {
        // GameClaer sets the canvas animator's GameClear flag and stores StageClearFlag plus the
        // scene's digit (stage[5]) as 1 for stages 2, 4 and 5, but leaves Stage3's flag at 0.
        foreach (var stage in new[] { "Stage2", "Stage4", "Stage5", "Stage3" })
        {
            Engine.Reset(stage);
            var canvas = Make("Canvas", "Untagged", typeof(Animator));
            var clear = Make("Clear", "Untagged", typeof(BoxCollider2D), typeof(GameClaer));
            Engine.Contact("OnCollisionEnter2D", clear, Make("player", "Player", typeof(CircleCollider2D)));
            Assert.True(canvas.GetComponent<Animator>().GetBool("GameClear"));
            Assert.Equal(stage == "Stage3" ? 0 : 1, PlayerPrefs.GetInt("StageClearFlag" + stage[5]));
        }

        var player = Make("player", "Player", typeof(CircleCollider2D));
        var jingle = Music("Goal");
        jingle.loop = true;
        // Contact with the stopped looping jingle plays StageClear with looping off; once stopped
        // again, a second contact leaves it stopped.
        var goal = jingle.gameObject.AddComponent<StageGameClearBGM>();
        Engine.Step();
        jingle.Stop();
        Engine.Contact("OnTriggerEnter2D", goal.gameObject, player);
        Assert.True(goal.GameClear);
        Assert.Equal("StageClear", jingle.cueName);
        Assert.False(jingle.loop);
        jingle.Stop();
        Engine.Contact("OnTriggerEnter2D", goal.gameObject, player);
        Assert.Equal(CriAtomSource.Status.Stop, jingle.status);
        // The scene is still Stage3 at 11.9 s and is GameResult2 by 12 s.
        Seconds(11.9f);
        Assert.Equal("Stage3", Scene);
        Seconds(0.1f);
        Assert.Equal("GameResult2", Scene);
    }

    [Fact]
    public void StageMusicStopsOnceAtDeathAndFadesWhileThePlayerStays()
    {
        var medal = Stage(Sound());
        var player = medal.playerController.gameObject;
        var hearts = medal.GetComponent<HpManager>();
        var music = new[] { Music("BGM"), Music("OverBGM"), Music("Stage2BGM"), Music("Stage1BGM"), Music("Stage3BGM") };
        foreach (var m in music) m.gameObject.AddComponent<BoxCollider2D>();
        Set(music[0].gameObject.AddComponent<StageBGMStop>(), "hpManager", hearts);
        Set(music[1].gameObject.AddComponent<GameOverBGM>(), "hpManager", hearts);
        var stage2 = music[2].gameObject.AddComponent<Stage2BGMStop>();
        Set(stage2, "hpManager", hearts);
        var fades = new MonoBehaviour[] { music[3].gameObject.AddComponent<Stage1BGMsound>(), music[4].gameObject.AddComponent<Stage3BGM>() };
        Engine.Step();

        // Stage2BGMStop stops its music on the first player contact; a second contact leaves it
        // playing.
        Engine.Contact("OnTriggerEnter2D", stage2.gameObject, player);
        StoppedOnce(music[2]);
        Engine.Contact("OnTriggerEnter2D", stage2.gameObject, player);
        Assert.Equal(CriAtomSource.Status.Playing, music[2].status);
        // After two player stays and one stay by an untagged rock, each fading track's volume is
        // 0.96.
        foreach (var fade in fades)
        {
            Engine.Contact("OnTriggerStay2D", fade.gameObject, player);
            Engine.Contact("OnTriggerStay2D", fade.gameObject, player);
            Engine.Contact("OnTriggerStay2D", fade.gameObject, Make("Rock", "Untagged", typeof(BoxCollider2D)));
            Assert.Equal(0.96f, fade.GetComponent<CriAtomSource>().volume, 4);
        }

        // Entering a DeadZone stops the stage BGM once, leaves Stage2's music at a single stop,
        // and plays GameOver once.
        Engine.Contact("OnTriggerEnter2D", player, Make("Pit", "DeadZone", typeof(BoxCollider2D)));
        Engine.Step();
        StoppedOnce(music[0]);
        StoppedOnce(music[2]);
        Assert.Equal("GameOver", music[1].cueName);
        PlayedOnce(music[1]);
    }
}
