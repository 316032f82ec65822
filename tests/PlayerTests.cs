/*
 * Drives the player through simulated stick, mouse and key input, then checks aiming, shooting
 * with recoil, the anchored charge shot and its gauge, and score-funded special attacks with their
 * gauge images. Bullets and timers that move or remove themselves are checked as well. The
 * constructor builds one sound, score and player for the tests, which advance frames or seconds
 * between inputs and then assert angles, positions, cues, animator values and clone counts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : GameTest
{
    readonly ADXSESound se;
    readonly TearmarineScore score;
    readonly PlayerController player;
    /// <summary>
    /// The scissors are the player's first child; way attacks add further children after it.
    /// </summary>
    Transform Scissors => player.transform.GetChild(0);

    /// <summary>
    /// Built in dependency order: the score takes the sound, and the player takes both.
    /// </summary>
    public PlayerTests()
    {
        se = Sound();
        score = Score(se);
        player = Player(se, score);
        player.stopShootTime = 2;
    }

    /// <summary>
    /// Sets both stick axes and advances one frame, so the new values are read before the caller
    /// asserts.
    /// </summary>
    static void Axes(float h, float v)
    {
        Input.SetAxis("JoystickHorizontal", h);
        Input.SetAxis("JoystickVertical", v);
        Engine.Step();
    }

    [Fact]
    public void PadAimsTheScissorsAndAShotPushesThePlayerBack()
    {
        // A stored Controller value of 1 turns controllerSwitch off, so the stick aims instead of
        // the mouse.
        PlayerPrefs.SetInt("Controller", 1);
        Engine.Step();
        Assert.False(player.controllerSwitch);
        Axes(-1, 0);
        Assert.Equal(180, Scissors.eulerAngles.z, 3);
        // A diagonal of 0.015 on each axis yields 0 rather than a diagonal angle, and a vertical 1
        // gives 270, not 90.
        Axes(0.015f, 0.015f);
        Assert.Equal(0, Scissors.eulerAngles.z, 3);
        Axes(0, 1);
        Assert.Equal(270, Scissors.eulerAngles.z, 3);

        // The shot leaves from the origin at the scissors' angle; the player drifts up, opposite
        // the shot, and within 70 frames is back at angle 0, out of Move and at rest.
        Tap("joystick button 2");
        var bullet = GameObject.Find("Bullet(Clone)");
        Assert.Equal(1, Count("Bullet(Clone)"));
        Assert.Equal(Vector3.zero, bullet.transform.position);
        Assert.Equal(270, bullet.transform.eulerAngles.z, 3);
        Assert.Equal("PlayerShoot_first", Cue(se));
        Assert.True(player.anim.GetBool("Move"));
        Engine.Step(10);
        Assert.True(player.transform.position.y > 0);
        Engine.Step(60);
        Assert.Equal(0, player.transform.eulerAngles.z, 3);
        Assert.False(player.anim.GetBool("Move"));
        float y = player.transform.position.y;
        Engine.Step();
        Assert.Equal(y, player.transform.position.y);
    }

    [Fact]
    public void WithoutAStoredPadTheScissorsFollowTheMouse()
    {
        // With no Controller preference, the mouse at (0, 5) aims straight up, at 90 degrees.
        Input.mousePosition = new Vector3(0, 5);
        Engine.Step();
        Assert.True(player.controllerSwitch);
        Assert.Equal(90, Scissors.eulerAngles.z, 3);
        Tap("mouse 0");
        Assert.Equal(1, Count("Bullet(Clone)"));
    }

    [Fact]
    public void ChangePicksTheSpriteFacingTheStick()
    {
        var look = Make("Look", "Untagged", typeof(SpriteRenderer)).AddComponent<change>();
        look.rightSprite = new Sprite();
        look.leftSprite = new Sprite();
        var sprite = look.GetComponent<SpriteRenderer>();
        Axes(-0.5f, 0.5f);
        Assert.Same(look.leftSprite, sprite.sprite);
        Axes(0.5f, 0);
        Assert.Same(look.rightSprite, sprite.sprite);
        Axes(-0.5f, 0);
        Assert.Same(look.leftSprite, sprite.sprite);
    }

    [Fact]
    public void Shot2FiresAtTheCubeAndPushesTheTestPlayer()
    {
        var shot = Make("Shot").AddComponent<Shot2>();
        shot.bullet = BulletPrefab("Shot");
        // The bullet spawns at the cube's position moving in +x while the cube is pushed in -x,
        // and the test player is knocked toward -x.
        shot.cube = Make("Cube", "Untagged", typeof(Rigidbody2D)).transform;
        shot.cube.position = new Vector3(3, 1);
        shot.testPlayer = Make("TestPlayer");
        Time.timeScale = 5; // a long first frame, 0.1 s
        Engine.Step();
        Time.timeScale = 1;
        Tap("z");
        var bullet = GameObject.Find("Shot(Clone)");
        Assert.Equal(new Vector3(3, 1), bullet.transform.position);
        Assert.True(bullet.GetComponent<Rigidbody2D>().velocity.x > 0 && shot.cube.GetComponent<Rigidbody2D>().velocity.x < 0);
        Engine.Step(5);
        Assert.True(shot.testPlayer.transform.position.x < 0);
        Seconds(0.9f);
        Assert.Equal(5, shot.reactionNowSpeed, 2);
    }

    [Fact]
    public void AnchoredChargeFiresOneChargeBulletThenTheCooldownRefills()
    {
        // Holding mouse 1 anchors the player and shows the gauge, which drains while the position
        // stays pinned to the origin.
        Engine.Step();
        Input.Press("mouse 1");
        Engine.Step();
        Assert.True(player.funbari);
        Assert.True(player.Hunbari.activeSelf);
        player.transform.position = new Vector3(4, 4);
        Engine.Step(10);
        Assert.Equal(Vector3.zero, player.transform.position);
        Assert.True(player.Hunbari.GetComponent<Image>().fillAmount < 1);

        Input.Press("joystick button 2");
        // The charge cue is playing at 0.9 s, and the completion cue with ChargeComp 1 at 1.1 s;
        // clearing the cue name then shows the completion cue is not replayed every frame.
        Seconds(0.9f);
        Assert.Equal("PlayerAccumulateNow", Cue(se));
        Seconds(0.2f);
        Assert.Equal("kanryo", Cue(se));
        Assert.Equal(1, player.anim.GetFloat("ChargeComp"));
        Source(se).cueName = null;
        Engine.Step();
        Assert.Null(Cue(se));
        // Release fires one ChargeBullet and ends the anchor; the gauge then refills and hides
        // between 4.8 s and 5.0 s.
        Input.Release("joystick button 2");
        Engine.Step();
        Assert.Equal(1, Count("ChargeBullet(Clone)"));
        Assert.Equal("PlayerAccumulateShoot", Cue(se));
        Assert.False(player.funbari);

        Seconds(4.8f);
        Assert.True(player.Hunbari.activeSelf);
        Assert.True(player.Hunbari.GetComponent<Image>().fillAmount > 0.9f);
        Seconds(0.2f);
        Assert.False(player.Hunbari.activeSelf);

        Input.Release("mouse 1");
        Engine.Step();
        Input.Press("mouse 1");
        Input.Press("z");
        Seconds(1.1f);
        Input.Release("z");
        Engine.Step();
        Assert.Equal(2, Count("ChargeBullet(Clone)"));
    }

    [Fact]
    public void AnchorEndsOnReleaseOrAnEmptyGaugeAndWaitsForTheCooldown()
    {
        player.stopShootTime = 1.5f;
        Engine.Step();
        Input.Press("mouse 1");
        Input.Press("joystick button 2");
        // Releasing before the charge completes fires nothing and keeps the anchor.
        Engine.Step(10);
        Input.Release("joystick button 2");
        Engine.Step();
        Assert.Equal(0, Count("ChargeBullet(Clone)"));
        Assert.True(player.funbari);
        Input.Press("joystick button 2");
        Seconds(0.6f);
        Assert.Equal("kanryo", Cue(se));
        Input.Release("joystick button 2");
        Input.Release("mouse 1");
        Engine.Step();
        Assert.False(player.funbari);

        // Just after an anchor ends, a tap is refused; after 5 s holding mouse 1 anchors again,
        // and the anchor ends within 2.1 s though the button stays held.
        Tap("mouse 1");
        Assert.False(player.funbari);
        Seconds(5);
        Input.Press("mouse 1");
        Engine.Step();
        Assert.True(player.funbari);
        Seconds(2.1f);
        Assert.False(player.funbari);
    }

    [Fact]
    public void SpecialAttacksSpendTheScoreAndSpawnLasers()
    {
        score.score_num = 150;
        Engine.Step();
        // From 150 points the x attack costs 100 and spawns 49 or 50 lasers within a second; with
        // 50 left, a second x adds none.
        Tap("x");
        Assert.Equal(50, score.ScoreSlider.value);
        Assert.True(player.Deathblow);
        Seconds(1);
        int lasers = Count("Laser(Clone)");
        Assert.InRange(lasers, 49, 50);
        Tap("x");
        Seconds(1);
        Assert.Equal(lasers, Count("Laser(Clone)"));

        player.wayNumber = 4;
        // At wayNumber 4 the way attack costs 30 (50 to 20) and adds four children from 30 to 165
        // degrees, 45 apart; z adds none.
        Tap("joystick button 3");
        Assert.Equal(20, score.ScoreSlider.value);
        Assert.Equal(5, player.transform.childCount);
        Assert.Equal(30, player.transform.GetChild(1).eulerAngles.z, 3);
        Assert.Equal(165, player.transform.GetChild(4).eulerAngles.z, 3);
        Tap("z");
        Assert.Equal(5, player.transform.childCount);
    }

    [Fact]
    public void GaugeImagesShowWhetherEachAttackIsReady()
    {
        var laser = Make("LaserImage", "Untagged", typeof(Image)).AddComponent<LaserImage>();
        var way = Make("WayImage", "Untagged", typeof(Image)).AddComponent<UIImage>();
        laser.Laser_Sprite = way.Way_Sprite = new[] { new Sprite(), new Sprite() };
        Set(laser, "Score", score);
        Set(way, "Score", score);
        // Sprite index 0 means ready and 1 not ready: the laser turns ready at 100 and the way
        // attack is unready at 29, matching costs of 100 and 30.
        score.score_num = 99;
        Engine.Step();
        Assert.Same(laser.Laser_Sprite[1], laser.GetComponent<Image>().sprite);
        Assert.Same(way.Way_Sprite[0], way.GetComponent<Image>().sprite);
        score.ScoreSlider.value = 100;
        Engine.Step(2);
        Assert.Same(laser.Laser_Sprite[0], laser.GetComponent<Image>().sprite);
        score.ScoreSlider.value = 29;
        Engine.Step(2);
        Assert.Same(way.Way_Sprite[1], way.GetComponent<Image>().sprite);
    }

    [Fact]
    public void BulletsMoveAndTimedObjectsRemoveThemselves()
    {
        var prefab = BulletPrefab("Shot");
        var bullet = prefab.AddComponent<NormalBullet>();
        bullet.destroyEffect = Engine.Prefab(new GameObject("Spark"));
        // Rotated 90 degrees, the bullet is 0.9 up after three frames; within a second it is gone,
        // leaving a spark where it was.
        var shot = Object.Instantiate(prefab, Vector3.zero, Quaternion.Euler(0, 0, 90));
        Engine.Step(3);
        Assert.Equal(0.9f, shot.transform.position.y, 4);
        Seconds(1);
        Assert.False(shot);
        Assert.Equal(shot.transform.position, GameObject.Find("Spark(Clone)").transform.position);
        var hit = Object.Instantiate(prefab);
        hit.AddComponent<CircleCollider2D>();
        Engine.Step();
        Engine.Contact("OnCollisionEnter2D", hit, Make("Wall", "Untagged", typeof(BoxCollider2D)));
        Engine.Step();
        Assert.False(hit);
        Assert.Equal(2, Count("Spark(Clone)"));

        var straight = Make("Bullet1").AddComponent<Bullet1>();
        Engine.Step(2);
        Assert.Equal(0.6f, straight.transform.position.x, 4);

        var blast = Make("Blast", "Untagged", typeof(CircleCollider2D)).AddComponent<ChargeShotOver>();
        blast.particle = Make("Particle").AddComponent<ParticleSystem>();
        blast.particle.startSize = 5;
        blast.speed = 10;
        var circle = blast.GetComponent<CircleCollider2D>();
        // With speed 10 the radius reads 1 at 0.1 s and 2 at 0.3 s; the blast lasts past 1.0 s and
        // is gone by 1.2 s.
        circle.radius = 0;
        Seconds(0.1f);
        Assert.Equal(1, circle.radius, 3);
        Seconds(0.2f);
        Assert.Equal(2, circle.radius, 3);
        Seconds(0.7f);
        Assert.True(blast);
        Seconds(0.2f);
        Assert.False(blast);

        var timed = Make("Timed").AddComponent<MyDestory>();
        timed.destoryTime = 0.5f;
        var kakusan = Make("Kakusan").AddComponent<TimedSelf_ADX>();
        kakusan.timeToDestruction = 0.5f;
        Set(kakusan, "SESound", se);
        // Both 0.5 s timers are alive at 0.4 s and gone at 0.6 s.
        Seconds(0.4f);
        Assert.True(timed && kakusan);
        Assert.Equal("TuyokougekiKakusan", Cue(se));
        Seconds(0.2f);
        Assert.False(timed || kakusan);
    }
}
