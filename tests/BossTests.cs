/*
 * Drives the boss fights of stages 1, 3 and 6, their minions and music, and the switch into the
 * stage 1 boss scene, through the GameTest helpers. Each test builds the objects and sets private
 * fields by name with Set. It runs Engine.Step once so every script starts, then delivers contacts
 * and advances frames or seconds. It then asserts on the boss HP slider, animator flags, sound
 * cues, PlayerPrefs keys and the active scene. Tests call NextRoll with values either side of each
 * drop threshold (21 and 20, 11 and 10) and check whether an item appears.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossTests : GameTest
{
    /// <summary>
    /// xUnit makes a new BossTests for each test, so the constructor's sound object and stage are
    /// fresh every time.
    /// </summary>
    readonly ADXSESound se;
    readonly Medal medal;
    /// <summary>
    /// The stage's HpManager and TearmarineScore live on the same object as the Medal, so these
    /// look them up there on each read.
    /// </summary>
    HpManager Hearts => medal.GetComponent<HpManager>();
    TearmarineScore Score => medal.GetComponent<TearmarineScore>();
    /// <summary>
    /// Looked up by the name Canvas at each use; the clear checks read its GameClear flag.
    /// </summary>
    static Animator CanvasAnimator => GameObject.Find("Canvas").GetComponent<Animator>();

    public BossTests()
    {
        // The sound object comes first because Stage takes it.
        se = Sound();
        medal = Stage(se);
    }

    /// <summary>
    /// Makes a shot whose name and tag are both the given tag, with a circle collider, and delivers
    /// the message to the boss with the shot as the other side. The shot is returned so a test can
    /// later check whether it was destroyed; a destroyed object converts to false.
    /// </summary>
    static GameObject Hit(GameObject boss, string tag, string message = "OnCollisionEnter2D")
    {
        var shot = Make(tag, tag, typeof(CircleCollider2D));
        Engine.Contact(message, boss, shot);
        return shot;
    }

    [Fact]
    public void Stage1BossTakesHitsOutsideItsInvincibilityAndClearsTheStage()
    {
        // With damagemedal at 0, the clear writes no Stage1DamageMedal key, which the -1 default
        // read at the end shows; the score of 7 is what reaches TearmarineCount.
        medal.damagemedal = 0;
        Score.score_num = 7;
        // BonTakoHP sits on the slider's object with 40 as both value and maximum, the same 40 the
        // boss gets as takoHp.
        var bar = Make("BossHp").AddComponent<Slider>();
        var hp = bar.gameObject.AddComponent<BonTakoHP>();
        hp.value = hp.maxValue = 40;
        var tako = Make("Tako", "Untagged", typeof(CircleCollider2D), typeof(Animator));
        var boss = tako.AddComponent<TakoTsuboHit>();
        boss.hpSlider = bar;
        boss.tako = tako;
        boss.takoHp = 40;
        // SESound, hpManager, TakoTsuboHit and takotsubohit are private fields, so they are set by
        // name.
        Set(boss, "SESound", se);
        // The stage music gets the stopper, and the clear jingle starts out looping, so the clear
        // must change its cue and turn loop off.
        var music = Music("BGM");
        var stop = music.gameObject.AddComponent<Stage1BossBGMStop>();
        Set(stop, "hpManager", Hearts);
        Set(stop, "TakoTsuboHit", boss);
        var jingle = Music("ClearBGM");
        jingle.loop = true;
        Set(jingle.gameObject.AddComponent<Stage1GameClearBGM>(), "TakoTsuboHit", boss);
        // Two savers share one object: ImportCsv_Boss writes the medal keys and
        // Tearmarine1BossImportCsv the score count, and both watch the same boss.
        var saver = Make("Saver").AddComponent<ImportCsv_Boss>();
        saver.medal_sco = medal;
        Set(saver, "takotsubohit", boss);
        var count = saver.gameObject.AddComponent<Tearmarine1BossImportCsv>();
        count.tearmarineScore = Score;
        Set(count, "takotsubohit", boss);
        // One frame lets every script run its start-up before the first hit.
        Engine.Step();

        // A Bullet takes 5 off the 40: 40 − 5 = 35.
        var bullet = Hit(tako, "Bullet");
        Assert.Equal(35, bar.value);
        Assert.True(tako.GetComponent<Animator>().GetBool("HIT"));
        Assert.Equal("EnemyDamage", Cue(se));
        // Clearing the cue shows that the charge hit straight after plays none, though it still
        // deals damage.
        Source(se).cueName = null;
        // A ChargeBullet takes 20: 35 − 20 = 15.
        var charge = Hit(tako, "ChargeBullet");
        Assert.Equal(15, bar.value);
        Assert.Null(Cue(se));
        // Entering this animator state by hand makes the boss ignore hits. The next Bullet leaves
        // the bar at 15, and after the frame the blocked shot still exists while the two earlier
        // shots are gone.
        new BonTakotsuToujou().OnStateEnter(tako.GetComponent<Animator>(), default, 0);
        var blocked = Hit(tako, "Bullet");
        Engine.Step();
        Assert.Equal(15, bar.value);
        Assert.False(bullet || charge);
        Assert.True(blocked);
        // Leaving the state and waiting 0.1 s lets the boss take damage and sound a cue again.
        new BonTakotsuToujou().OnStateExit(tako.GetComponent<Animator>(), default, 0);
        Seconds(0.1f);
        // The last hit comes as a trigger. 15 − 20 is clamped to the slider's minimum of 0, and
        // the clear follows within the same call.
        var kept = Hit(tako, "ChargeBullet", "OnTriggerEnter2D");
        Assert.Equal("EnemyDamage", Cue(se));

        // The stage clear flag, the Canvas GameClear flag and the hidden bar all show before any
        // further frame.
        Assert.Equal(0, bar.value);
        Assert.Equal(1, PlayerPrefs.GetInt("StageClearFlag1"));
        Assert.True(CanvasAnimator.GetBool("GameClear"));
        Assert.False(bar.gameObject.activeSelf);
        // After the frame the trigger shot still exists, the stage music has been stopped once,
        // and the jingle plays StageClear once with looping off.
        Engine.Step();
        Assert.True(kept);
        StoppedOnce(music);
        Assert.Equal("StageClear", jingle.cueName);
        Assert.False(jingle.loop);
        PlayedOnce(jingle);
        // The clear and hissatu medals are 1; the damage medal key was never written, since
        // damagemedal was 0.
        Assert.Equal(1, PlayerPrefs.GetInt("Stage1ClearMedal"));
        Assert.Equal(1, PlayerPrefs.GetInt("Stage1HissatuMedal"));
        Assert.Equal(-1, PlayerPrefs.GetInt("Stage1DamageMedal", -1));
        Assert.Equal(7, PlayerPrefs.GetInt("TearmarineCount"));
        // The boss object is gone 0.2 s after the clear, and at 12 s in all the stage 1 result
        // scene is active.
        Seconds(0.2f);
        Assert.False(tako);
        Seconds(11.8f);
        Assert.Equal("GameResult1", Scene);
    }

    [Fact]
    public void BossMinionsSpawnOnceAndTheFlagsFollowThePlayer()
    {
        // Both spawners share the spawn point at (4, 1) and an interval of 0.5 s.
        var spawn = Make("Spawn");
        spawn.transform.position = new Vector3(4, 1);
        var shooter = Make("Shooter").AddComponent<BonTakotsushoot>();
        shooter.Rock = BulletPrefab("Rock");
        var summoner = Make("Summoner").AddComponent<BontakotsuSummonOk>();
        summoner.Oku = BulletPrefab("Oku");
        shooter.SpawnRpos = summoner.SpawnRpos = spawn;
        shooter.spawnIntervalR = summoner.spawnIntervalR = 0.5f;
        // Nothing appears by 0.4 s. By 1.4 s each spawner has made exactly one minion, at the
        // spawn point with velocity (-3, 0).
        Seconds(0.4f);
        Assert.Equal(0, Count("Rock(Clone)") + Count("Oku(Clone)"));
        Seconds(1);
        foreach (var name in new[] { "Rock(Clone)", "Oku(Clone)" })
        {
            Assert.Equal(1, Count(name));
            var minion = GameObject.Find(name);
            Assert.Equal(new Vector3(4, 1), minion.transform.position);
            Assert.Equal(new Vector2(-3, 0), minion.GetComponent<Rigidbody2D>().velocity);
        }

        // The flag object sets RT after its first frame. A stay contact from the player sets NA
        // and clears RT, and the exit of an untagged Rock, not the player, still switches back.
        var flags = Make("Flags", "Untagged", typeof(BoxCollider2D), typeof(Animator), typeof(BonTakotsu_flagdispose));
        var anim = flags.GetComponent<Animator>();
        Engine.Step();
        Assert.True(anim.GetBool("RT"));
        Engine.Contact("OnTriggerStay2D", flags, medal.playerController.gameObject);
        Assert.True(anim.GetBool("NA") && !anim.GetBool("RT"));
        Engine.Contact("OnTriggerExit2D", flags, Make("Rock", "Untagged", typeof(BoxCollider2D)));
        Assert.True(!anim.GetBool("NA") && anim.GetBool("RT"));
    }

    [Fact]
    public void PlayerDeathStopsTheBossMusicOnce()
    {
        // Both bosses share one 40-point bar, and each music stopper gets its hpManager and its
        // boss before its first frame.
        var bar = Make("BossHp").AddComponent<Slider>();
        bar.maxValue = bar.value = 40;
        var tako = Make("Tako", "Untagged", typeof(Animator)).AddComponent<TakoTsuboHit>();
        tako.hpSlider = bar;
        tako.tako = tako.gameObject;
        tako.takoHp = 40;
        var umole = Make("Umole", "Untagged", typeof(Animator)).AddComponent<UmoleBots>();
        umole.hpSlider = bar;
        umole.Umole = umole.gameObject;
        umole.UmoleHp = 40;
        var stage1 = Music("Stage1BGM").gameObject.AddComponent<Stage1BossBGMStop>();
        Set(stage1, "hpManager", Hearts);
        Set(stage1, "TakoTsuboHit", tako);
        Engine.Step();
        var stage3 = Music("Stage3BGM").gameObject.AddComponent<Stage3BossBGMStop>();
        Set(stage3, "hpManager", Hearts);
        Set(stage3, "umoleBots", umole);
        Engine.Step();

        // The player touching a DeadZone pit is the death; after one frame each boss's music has
        // been stopped exactly once.
        Engine.Contact("OnTriggerEnter2D", medal.playerController.gameObject, Make("Pit", "DeadZone", typeof(BoxCollider2D)));
        Engine.Step();
        StoppedOnce(stage1.GetComponent<CriAtomSource>());
        StoppedOnce(stage3.GetComponent<CriAtomSource>());
    }

    [Fact]
    public void Stage3BossDropsItemsOnLowRollsAndClearsTheStage()
    {
        // Stage 3's boss has 30 HP. Its drop prefabs start inactive, so a drop that shows
        // activeSelf was switched on when spawned.
        var bar = Make("BossHp").AddComponent<Slider>();
        var hp = bar.gameObject.AddComponent<UmoleBotsHpSlider>();
        hp.value = hp.maxValue = 30;
        var body = Make("Umole", "Untagged", typeof(CircleCollider2D), typeof(Animator));
        var boss = body.AddComponent<UmoleBots>();
        boss.hpSlider = bar;
        boss.Umole = body;
        boss.UmoleHp = 30;
        boss.recoveryItem = BulletPrefab("Recovery");
        boss.arcmarine = BulletPrefab("Arcmarine");
        boss.recoveryItem.SetActive(false);
        boss.arcmarine.SetActive(false);
        Set(boss, "SESound", se);
        var music = Music("BGM");
        Set(music.gameObject.AddComponent<Stage3BossBGMStop>(), "umoleBots", boss);
        Set(music.GetComponent<Stage3BossBGMStop>(), "hpManager", Hearts);
        var jingle = Music("ClearBGM");
        Set(jingle.gameObject.AddComponent<Stage3GameClearBGM>(), "umoleBots", boss);
        // As in stage 1, one object saves the medals and another the score count for the same
        // boss.
        var saver = Make("Saver").AddComponent<ImportCsv3>();
        saver.medal_sco = medal;
        Set(saver, "umoleBots", boss);
        var count = saver.gameObject.AddComponent<Tearmarine3BossImportCsv>();
        count.tearmarineScore = Score;
        Set(count, "umoleBots", boss);
        Engine.Step();

        // A roll of 21 drops nothing on the hit that takes 30 to 25. A roll of 20 drops exactly
        // one of the two items on the charge hit that takes 25 to 5.
        NextRoll(21);
        Hit(body, "Bullet");
        Assert.Equal(25, bar.value);
        // This boss's hit flag is named Hit, where the stage 1 boss uses HIT.
        Assert.True(body.GetComponent<Animator>().GetBool("Hit"));
        Assert.Equal("EnemyDamage", Cue(se));
        Assert.Equal(0, Count("Recovery(Clone)") + Count("Arcmarine(Clone)"));
        NextRoll(20);
        Hit(body, "ChargeBullet");
        Assert.Equal(5, bar.value);
        var drop = GameObject.Find("Recovery(Clone)") ?? GameObject.Find("Arcmarine(Clone)");
        Assert.Equal(1, Count("Recovery(Clone)") + Count("Arcmarine(Clone)"));
        Assert.True(drop.activeSelf);

        // The trigger charge hit takes 5 − 20 down to the slider's floor of 0 and clears the
        // stage.
        Hit(body, "ChargeBullet", "OnTriggerEnter2D");
        Assert.Equal(1, PlayerPrefs.GetInt("StageClearFlag3"));
        Assert.True(CanvasAnimator.GetBool("GameClear"));
        Assert.False(bar.gameObject.activeSelf);
        Engine.Step();
        Assert.False(body);
        StoppedOnce(music);
        Assert.Equal("StageClear", jingle.cueName);
        PlayedOnce(jingle);
        // No damagemedal was set in this test and the damage medal is 1. TearmarineCount is
        // written as 0, read against a -1 default, since the score was never raised.
        Assert.Equal(1, PlayerPrefs.GetInt("Stage3DamageMedal"));
        Assert.Equal(0, PlayerPrefs.GetInt("TearmarineCount", -1));
        // Twelve seconds after the clear, the stage 3 result scene is active.
        Seconds(12);
        Assert.Equal("GameResult3", Scene);
    }

    [Fact]
    public void Stage6BossRevivesOnceWithNewMusicThenFinishes()
    {
        // The first form has 25 HP and the second form starts inactive with 40. The death particle
        // is expected at the first form's (6, 2) position when that form dies.
        var bar = Make("BossHp").AddComponent<Slider>();
        var first = Make("Alfred", "Untagged", typeof(CircleCollider2D), typeof(Animator));
        var second = Make("AlfredSecond", "Untagged", typeof(CircleCollider2D), typeof(Animator));
        second.SetActive(false);
        var particle = Make("DeathParticle");
        particle.SetActive(false);
        first.transform.position = new Vector3(6, 2);
        var alfred = first.AddComponent<Alfred>();
        alfred.hpSlider = bar;
        alfred.alfred = first;
        alfred.deadthParticle = particle;
        alfred.alfredSecond = second;
        Set(alfred, "SESound", se);
        var form2 = second.AddComponent<AlfredSecond>();
        form2.hpSlider = bar;
        form2.alfredSecond = second;
        form2.recoveryItem = BulletPrefab("Recovery");
        form2.arcmarine = BulletPrefab("Arcmarine");
        Set(form2, "SESound", se);
        var hp = bar.gameObject.AddComponent<AlfredHpSlider>();
        hp.value = hp.maxValue = 25;
        hp.secondMaxValue = 40;
        hp.background = Make("Background");
        hp.background2 = Make("Background2");
        hp.background2.SetActive(false);
        hp.alfredSecond = second;
        // Music1 belongs to the first form, and Music2 starts silent and is tied to the second
        // form. StageMusic is the clear music and follows the HP slider.
        var music1 = Music("Music1");
        music1.gameObject.AddComponent<AlfredChangeBGM>().alfredSecond = second;
        var music2 = Make("Music2").AddComponent<CriAtomSource>();
        music2.volume = 0;
        music2.gameObject.AddComponent<AlfredStartBGM>().alfredSecond = second;
        var clearMusic = Music("StageMusic");
        Set(clearMusic.gameObject.AddComponent<Stage6GameClearBGM>(), "alfredHpSlider", hp);
        // HpSliderOn shows the bar only on contact with an object named HpSliderOn; the Wall
        // contact leaves it hidden.
        var scout = Make("Scout", "Untagged", typeof(CircleCollider2D)).AddComponent<HpSliderOn>();
        scout.hpSlider = bar.gameObject;
        Engine.Step();
        Assert.False(bar.gameObject.activeSelf);
        Engine.Contact("OnTriggerEnter2D", scout.gameObject, Make("Wall", "Untagged", typeof(BoxCollider2D)));
        Assert.False(bar.gameObject.activeSelf);
        Engine.Contact("OnTriggerEnter2D", scout.gameObject, Make("HpSliderOn", "Untagged", typeof(BoxCollider2D)));
        Assert.True(bar.gameObject.activeSelf);
        Engine.Step();

        // A Bullet takes 25 to 20 and a ChargeBullet takes 20 to 0, which ends the first form.
        Hit(first, "Bullet");
        Assert.Equal(20, bar.value);
        Hit(first, "ChargeBullet");
        // After one frame the particle sits at (6, 2), and the second form and second background
        // are active. The bar's maximum is then 40 with its value at 10, and four more frames take
        // it to 40.
        Engine.Step();
        Assert.True(particle.activeSelf);
        Assert.Equal(new Vector3(6, 2), particle.transform.position);
        Assert.True(second.activeSelf);
        Assert.True(hp.background2.activeSelf);
        Assert.Equal(40, bar.maxValue);
        Assert.Equal(10, bar.value);
        Engine.Step(4);
        Assert.Equal(40, bar.value);
        // One second later the first form and first background are destroyed and Music1 has
        // stopped. Music2 has faded up to about 0.3, while the clear music stays at 1.
        Assert.Equal(CriAtomSource.Status.Playing, music2.status);
        Seconds(1);
        Assert.False(hp.background || first);
        Assert.Equal(CriAtomSource.Status.Stop, music1.status);
        Assert.InRange(music2.volume, 0.3f, 0.33f);
        Assert.Equal(1, clearMusic.volume);

        // The second form drops an item at a roll of 10 but not 11. The 0.2 s wait lets the next
        // hit sound EnemyDamage after the cue was cleared.
        NextRoll(11);
        Hit(second, "Bullet");
        Assert.Equal(0, Count("Recovery(Clone)") + Count("Arcmarine(Clone)"));
        Source(se).cueName = null;
        Seconds(0.2f);
        NextRoll(10);
        Hit(second, "Bullet");
        Assert.Equal("EnemyDamage", Cue(se));
        Assert.Equal(1, Count("Recovery(Clone)") + Count("Arcmarine(Clone)"));
        // Two charge shots, one as a trigger and one as a collision, finish the second form: its
        // Finish flag is set and the bar is hidden.
        Hit(second, "ChargeBullet", "OnTriggerEnter2D");
        Hit(second, "ChargeBullet");
        Assert.True(second.GetComponent<Animator>().GetBool("Finish"));
        Assert.False(bar.gameObject.activeSelf);
        // Ten frames fade the clear music to 0.8, and one second more stops it.
        Engine.Step(10);
        Assert.Equal(0.8f, clearMusic.volume, 3);
        Seconds(1);
        Assert.Equal(CriAtomSource.Status.Stop, clearMusic.status);
    }

    [Fact]
    public void BossSwitchCarriesScoreAndMedalsIntoTheBossScene()
    {
        // Starts a fresh Stage1 scene with its own sound and stage; these locals shadow the fields
        // of the same names.
        Engine.Reset("Stage1");
        var se = Sound();
        var medal = Stage(se);
        var player = medal.playerController.gameObject;
        var hearts = medal.GetComponent<HpManager>();
        medal.GetComponent<TearmarineScore>().score_num = 42;
        var door = player.AddComponent<BossStageSwitch>();
        door.score = medal.GetComponent<TearmarineScore>();
        door.medal = medal;
        door.hpManager = hearts;
        // This builder runs when Stage1 Boss loads, making a new stage and a
        // TearmarineExportCsvBoss that fills the new score.
        Engine.RegisterScene("Stage1 Boss", () =>
        {
            var boss = Stage(Sound());
            Make("Loader").AddComponent<TearmarineExportCsvBoss>().tearmarineScore = boss.GetComponent<TearmarineScore>();
        });
        Engine.Step();
        // A contact with an object named Door does not switch the scene; only the object named
        // BossStageSwitch does.
        Engine.Contact("OnTriggerEnter2D", player, Make("Door", "Untagged", typeof(BoxCollider2D)));
        Engine.Step();
        Assert.Equal("Stage1", Scene);
        // hissatumedal is zeroed before the switch, so a 0 in the boss scene shows the value was
        // carried over.
        medal.hissatumedal = 0;
        Engine.Contact("OnTriggerEnter2D", player, Make("BossStageSwitch", "Untagged", typeof(BoxCollider2D)));
        // Three frames cover the load, which happens at the end of a frame, and the new scene's
        // start-up.
        Engine.Step(3);

        Assert.Equal("Stage1 Boss", Scene);
        // The score 42 is saved as TearmarineCountBoss and read back into the new Canvas's score
        // slider. That Canvas is a different object, and it holds hissatumedal 0, damagemedal 1
        // and 3 HP.
        Assert.Equal(42, PlayerPrefs.GetInt("TearmarineCountBoss"));
        var canvas = GameObject.FindWithTag("Canvas");
        Assert.NotSame(medal.gameObject, canvas);
        Assert.Equal(42, canvas.GetComponent<TearmarineScore>().ScoreSlider.value);
        Assert.Equal(0, canvas.GetComponent<Medal>().hissatumedal);
        Assert.Equal(1, canvas.GetComponent<Medal>().damagemedal);
        Assert.Equal(3, canvas.GetComponent<HpManager>().hp);
    }
}
