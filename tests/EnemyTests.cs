/*
 * Checks the stage enemies and gimmicks: area spawners with their hit areas and item drops,
 * walking and chasing enemies, timed movers, breakable blocks, laser gimmicks, a turret and
 * animator-driven traps. Each test builds objects in code and runs a frame so the scripts start.
 * It then feeds contacts with Engine.Contact, advances frames or seconds, and checks positions,
 * animator flags, sound cues, clone counts and whether objects were destroyed. The constructor's
 * player, tagged Player, is the usual other side of those contacts, and Spark is the effect prefab
 * that several shots and gimmicks are given.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test gets its own sound, player and Spark
    /// prefab.
    /// </summary>
    readonly ADXSESound se;
    readonly GameObject player, spark;

    public EnemyTests()
    {
        se = Sound();
        player = Make("player", "Player", typeof(CircleCollider2D));
        spark = Engine.Prefab(new GameObject("Spark"));
    }

    /// <summary>
    /// Makes an untagged object with the given components and parents it under the other object, so
    /// tests can reach it with GetChild.
    /// </summary>
    static GameObject Child(string name, GameObject parent, params System.Type[] components)
    {
        var child = Make(name, "Untagged", components);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>A player's shot on the given layer ("Bullet" is 8), carrying NormalBullet.</summary>
    GameObject Shot(int layer = 8)
    {
        // Tagged Bullet with a circle collider; its NormalBullet gets Spark as its destroyEffect.
        var shot = Make("Shot", "Bullet", typeof(CircleCollider2D));
        shot.layer = layer;
        shot.AddComponent<NormalBullet>().destroyEffect = spark;
        return shot;
    }

    /// <summary>A spawner whose child enemy holds the EnemyHP hit area.</summary>
    Appearance Spawner(GameObject spawner)
    {
        // Builds Spawner, then Enemy, then HitArea. The hit area carries the collider and EnemyHP,
        // while the Appearance on the spawner holds the HP of 2, the effect and item prefabs, and
        // the private SEsound.
        var enemy = Child("Enemy", spawner);
        Child("HitArea", enemy, typeof(CircleCollider2D), typeof(EnemyHP));
        var appearance = spawner.AddComponent<Appearance>();
        appearance.enemyHP = 2;
        appearance.EffectObject = Engine.Prefab(new GameObject("Effect"));
        appearance.itemObject = Engine.Prefab(new GameObject("Item"));
        Set(appearance, "SEsound", se);
        return appearance;
    }

    [Fact]
    public void AreaEnemyAppearsForThePlayerAndDiesToBullets()
    {
        // The spawner at (5, 0) hides its enemy after the first frame. Moving the enemy to (9, 9)
        // shows that the player's entry puts it back at the spawner's position.
        var spawner = Make("Spawner", "Untagged", typeof(BoxCollider2D));
        spawner.transform.position = new Vector3(5, 0);
        var appearance = Spawner(spawner);
        var enemy = spawner.transform.GetChild(0).gameObject;
        var hitArea = enemy.transform.GetChild(0).gameObject;
        Engine.Step();
        Assert.False(enemy.activeSelf);
        enemy.transform.position = new Vector3(9, 9);
        Engine.Contact("OnTriggerEnter2D", player, spawner);
        Assert.True(enemy.activeSelf);
        Assert.Equal(new Vector3(5, 0), enemy.transform.position);
        Engine.Step();

        // A shot on layer 8 takes HP from 2 to 1. The same kind of shot on layer 0 does nothing,
        // so the layer counts and not only the tag.
        Engine.Contact("OnTriggerEnter2D", Shot(), hitArea);
        Assert.Equal(1, appearance.enemyHP);
        Engine.Contact("OnTriggerEnter2D", Shot(0), hitArea);
        Assert.Equal(1, appearance.enemyHP);
        // With a roll of 20, the killing shot places the effect at the spawner, plays syometsu,
        // drops one item, hides the enemy and marks the Appearance dead.
        NextRoll(20);
        var last = Shot();
        Engine.Contact("OnTriggerEnter2D", last, hitArea);
        Assert.Equal(new Vector3(5, 0), GameObject.Find("Effect(Clone)").transform.position);
        Assert.Equal("syometsu", Cue(se));
        Assert.Equal(1, Count("Item(Clone)"));
        Assert.False(enemy.activeSelf);
        Assert.True(appearance.dead);
        // After the frame the last shot is destroyed and exactly one Spark clone exists.
        Engine.Step();
        Assert.False(last);
        Assert.Equal(1, Count("Spark(Clone)"));
    }

    [Fact]
    public void NoItemBelowARollOfTwentyOrWithoutAnItemObject()
    {
        // Both spawners start their enemy without the player (enemyStartCreate) and each enemy
        // dies to one shot. A roll of 19 gives no item, and a roll of 50 gives none when
        // itemObject is null.
        var first = Spawner(Make("Spawner", "Untagged", typeof(BoxCollider2D)));
        var second = Spawner(Make("Spawner", "Untagged", typeof(BoxCollider2D)));
        first.enemyHP = second.enemyHP = 1;
        first.enemyStartCreate = second.enemyStartCreate = true;
        second.itemObject = null;
        Engine.Step();
        NextRoll(19);
        // GetChild(0).GetChild(0) is the HitArea under the spawner's Enemy.
        Engine.Contact("OnTriggerEnter2D", Shot(), first.transform.GetChild(0).GetChild(0).gameObject);
        NextRoll(50);
        Engine.Contact("OnTriggerEnter2D", Shot(), second.transform.GetChild(0).GetChild(0).gameObject);
        Assert.True(first.dead && second.dead);
        Assert.Equal(0, Count("Item(Clone)"));
    }

    [Fact]
    public void DisappirShowsTheEnemyWhileThePlayerIsInsideUntilItIsDead()
    {
        // Disappir shows the enemy on the player's entry and hides it on exit; once the Appearance
        // is dead, entering no longer shows it.
        var spawner = Make("Spawner", "Untagged", typeof(BoxCollider2D));
        var appearance = Spawner(spawner);
        spawner.AddComponent<Disappir>();
        var enemy = spawner.transform.GetChild(0).gameObject;
        Engine.Step();
        Engine.Contact("OnTriggerEnter2D", player, spawner);
        Assert.True(enemy.activeSelf);
        Engine.Contact("OnTriggerExit2D", player, spawner);
        Assert.False(enemy.activeSelf);
        appearance.dead = true;
        Engine.Contact("OnTriggerEnter2D", player, spawner);
        Assert.False(enemy.activeSelf);
    }

    [Fact]
    public void ChasersAndWalkersFollowThePlayer()
    {
        // The player stands at x 3. The walker moves by moveSpeed each frame, so one frame from 0
        // gives x −0.1.
        player.transform.position = new Vector3(3, 0);
        var root = Make("Itaroku");
        var body = Child("Body", root, typeof(SpriteRenderer), typeof(Animator));
        Child("Sprite", body);
        var detector = Child("Detector", body, typeof(CircleCollider2D)).AddComponent<EnemyScript>();
        detector.transform.localPosition = new Vector3(-0.5f, 0);
        var walker = body.AddComponent<Itaroku>();
        walker.moveSpeed = -0.1f;
        Engine.Step();
        Assert.Equal(-0.1f, body.transform.position.x, 4);

        // The detector seeing the player sets Attack and muki. Two frames later the body is at x
        // 0, in its attack animation, with its sprite flipped.
        Engine.Contact("OnTriggerEnter2D", detector.gameObject, player);
        Assert.True(detector.Attack && detector.muki);
        Engine.Step(2);
        Assert.Equal(0, body.transform.position.x, 4);
        Assert.True(body.GetComponent<Animator>().GetBool("Attack"));
        Assert.True(body.GetComponent<SpriteRenderer>().flipX);
        // Once the player leaves, both flags clear, and one frame takes the body from 0 back to
        // −0.1 with Attack off.
        Engine.Contact("OnTriggerExit2D", detector.gameObject, player);
        Engine.Step();
        Assert.False(detector.Attack || detector.muki);
        Assert.Equal(-0.1f, body.transform.position.x, 4);
        Assert.False(body.GetComponent<Animator>().GetBool("Attack"));

        // Okutan takes the contact on its own object. It attacks and keeps walking, two frames at
        // −0.1 giving −0.2, and the exit turns Attack off at once, without a frame.
        var okutan = Child("Okutan", Make("OkutanRoot"), typeof(SpriteRenderer), typeof(Animator), typeof(CircleCollider2D));
        Child("Sprite", okutan);
        Child("Detector", okutan).AddComponent<EnemyScript>();
        okutan.AddComponent<Okutan>().moveSpeed = -0.1f;
        Engine.Step();
        Engine.Contact("OnTriggerEnter2D", okutan, player);
        Engine.Step();
        Assert.True(okutan.GetComponent<Animator>().GetBool("Attack"));
        Assert.Equal(-0.2f, okutan.transform.position.x, 4);
        Engine.Contact("OnTriggerExit2D", okutan, player);
        Assert.False(okutan.GetComponent<Animator>().GetBool("Attack"));

        // An Enemy hit by a Bullet-tagged object has both objects destroyed by the end of the
        // frame.
        var target = Make("Enemy", "Untagged", typeof(BoxCollider2D), typeof(Enemy));
        var shot = Make("Shot", "Bullet", typeof(CircleCollider2D));
        Engine.Contact("OnCollisionEnter2D", target, shot);
        Engine.Step();
        Assert.False(target || shot);
    }

    [Fact]
    public void MoversKeepTheirPaceAndTheNetEnemyFallsIntoTheDeadZone()
    {
        // After 1 s Bonsen is at x −1, StarFish reads 350 on z, and Net is at x 5.
        var bonsen = Make("Bonsen").AddComponent<BonsenLeft>();
        var star = Make("StarFish").AddComponent<StarFish>();
        var net = Make("Net").AddComponent<MoveNet>();
        Seconds(1);
        Assert.Equal(-1, bonsen.transform.position.x, 3);
        Assert.Equal(350, star.transform.eulerAngles.z, 2);
        Assert.Equal(5, net.transform.position.x, 3);
        // By 3 s Bonsen has stopped: it holds still for the next 0.5 s and has moved left again
        // one second later.
        Seconds(2);
        float stood = bonsen.transform.position.x;
        Seconds(0.5f);
        Assert.Equal(stood, bonsen.transform.position.x);
        Seconds(1);
        Assert.True(bonsen.transform.position.x < stood);

        // The Stage object carries the ADXSESound, and the net's parent NetEnemy sits under it.
        var stage = Make("Stage");
        stage.AddComponent<ADXSESound>();
        var parent = Child("NetEnemy", stage);
        var falling = Child("Net", parent, typeof(CircleCollider2D)).AddComponent<EnemyMoveNet>();
        falling.EffectObject = spark;
        falling.transform.position = new Vector3(2, 3);
        Engine.Step();
        // Falling into a DeadZone leaves a Spark at the net's (2, 3), plays syometsu on the
        // stage's sound and deactivates the parent NetEnemy.
        Engine.Contact("OnTriggerEnter2D", falling.gameObject, Make("Pit", "DeadZone", typeof(BoxCollider2D)));
        Assert.Equal(new Vector3(2, 3), GameObject.Find("Spark(Clone)").transform.position);
        Assert.Equal("syometsu", Cue(stage.GetComponent<ADXSESound>()));
        Assert.False(parent.activeSelf);
    }

    [Fact]
    public void BlockBreaksInStagesAndLaserGimmicksTakeChargeShots()
    {
        // SE_sound and effectObject are private and set by name; Rubble is the break effect.
        var block = Make("Block", "Untagged", typeof(BoxCollider2D), typeof(Animator)).AddComponent<Block>();
        Set(block, "SE_sound", se);
        Set(block, "effectObject", Engine.Prefab(new GameObject("Rubble")));
        var anim = block.GetComponent<Animator>();
        var shot = Shot();
        Engine.Step();
        // Reuses one shot object for every hit; it is only gone after the frame, so it is still
        // delivered three times.
        void Hits(int n) { for (int i = 0; i < n; i++) Engine.Contact("OnTriggerEnter2D", block.gameObject, shot); }
        // An untagged Enemy contact sets Reset. Hit 1 plays BlockHit and swaps Reset for Broken,
        // hit 2 sets Finish, and hit 3 plays BlockBreak, hides the block and leaves one Rubble.
        Engine.Contact("OnTriggerEnter2D", block.gameObject, Make("Enemy", "Untagged", typeof(BoxCollider2D)));
        Assert.True(anim.GetBool("Reset"));
        Hits(1);
        Assert.Equal("BlockHit", Cue(se));
        Assert.True(anim.GetBool("Broken") && !anim.GetBool("Reset"));
        Hits(1);
        Assert.True(anim.GetBool("Finish"));
        Hits(1);
        Assert.Equal("BlockBreak", Cue(se));
        Assert.False(block.gameObject.activeSelf);
        Assert.Equal(1, Count("Rubble(Clone)"));
        Engine.Step();
        Assert.False(shot);

        // The laser is a child of Gimmick: a ChargeBullet on it destroys the whole Gimmick, and a
        // Bullet on a LaserBulletBlock wall is destroyed.
        var gimmick = Make("Gimmick");
        var laser = Child("Laser", gimmick, typeof(BoxCollider2D)).AddComponent<LaserGimick>();
        laser.deathEffect = spark;
        var charge = Make("Charge", "ChargeBullet", typeof(CircleCollider2D));
        charge.AddComponent<DestroyAction>();
        Engine.Contact("OnTriggerEnter2D", laser.gameObject, charge);
        var wall = Make("Wall", "Untagged", typeof(BoxCollider2D)).AddComponent<LaserBulletBlock>();
        var bullet = Make("Bullet", "Bullet", typeof(CircleCollider2D));
        bullet.AddComponent<DestroyAction>().deathEffect = spark;
        Engine.Contact("OnTriggerEnter2D", wall.gameObject, bullet);
        Engine.Step();
        Assert.False(gimmick || charge || bullet);
        // Three Spark clones in all. In this test Spark is the block shot's destroyEffect, the
        // laser's deathEffect and the bullet's deathEffect.
        Assert.Equal(3, Count("Spark(Clone)"));
    }

    [Fact]
    public void TurretFiresAtItsTargetWhileThePlayerIsInside()
    {
        // The shooter starts disabled, and no ball appears in the first 0.5 s before the player
        // enters.
        var turret = Make("Turret", "Untagged", typeof(BoxCollider2D)).AddComponent<ALF_Ball_Cont>();
        var gun = turret.gameObject.AddComponent<ALF_Ball_Shot>();
        gun.enabled = false;
        gun.Bullet = BulletPrefab("Ball");
        gun.Spawnpos = Make("Spawn");
        gun.Spawnpos.transform.position = new Vector3(1, 1);
        gun.target = Make("Target");
        gun.target.transform.position = new Vector3(3, 2);
        Seconds(0.5f);
        Assert.Equal(0, Count("Ball(Clone)"));

        Engine.Contact("OnTriggerEnter2D", turret.gameObject, player);
        Seconds(0.12f);
        // The first ball appears at the spawn point (1, 1). Its velocity (6, 3) is three times the
        // (2, 1) offset to the target at (3, 2).
        var ball = GameObject.Find("Ball(Clone)");
        Assert.Equal(new Vector3(1, 1), ball.transform.position);
        Assert.Equal(new Vector2(6, 3), ball.GetComponent<Rigidbody2D>().velocity);
        Seconds(0.3f);
        // Over 0.3 s more, three or four balls exist in all; after the untagged Rock's contact the
        // count stays put.
        int fired = Count("Ball(Clone)");
        Assert.InRange(fired, 3, 4);
        Engine.Contact("OnTriggerEnter2D", turret.gameObject, Make("Rock", "Untagged", typeof(BoxCollider2D)));
        Seconds(0.3f);
        Assert.Equal(fired, Count("Ball(Clone)"));
    }

    [Fact]
    public void GimmickFlagsFollowThePlayerAndTheRockBubbleFadesItsSound()
    {
        // Each trap flips its animator flags on the player's entry and back on exit: NetTrapUp
        // sets UP, HidingArea swaps A and B, and LastGate sets In.
        var net = Make("NetTrap", "Untagged", typeof(BoxCollider2D), typeof(Animator), typeof(NetTrapUp));
        var hiding = Make("Hiding", "Untagged", typeof(BoxCollider2D), typeof(Animator), typeof(HidingArea));
        var gate = Make("Gate", "Untagged", typeof(BoxCollider2D), typeof(Animator), typeof(LastGate));
        Engine.Step();
        foreach (var g in new[] { net, hiding, gate }) Engine.Contact("OnTriggerEnter2D", g, player);
        Assert.True(net.GetComponent<Animator>().GetBool("UP"));
        Assert.True(hiding.GetComponent<Animator>().GetBool("A") && !hiding.GetComponent<Animator>().GetBool("B"));
        Assert.True(gate.GetComponent<Animator>().GetBool("In"));
        foreach (var g in new[] { net, hiding, gate }) Engine.Contact("OnTriggerExit2D", g, player);
        Assert.False(net.GetComponent<Animator>().GetBool("UP"));
        Assert.True(!hiding.GetComponent<Animator>().GetBool("A") && hiding.GetComponent<Animator>().GetBool("B"));
        Assert.False(gate.GetComponent<Animator>().GetBool("In"));

        // A collision with a ChargeBullet sets the jelly's Hit flag.
        var jelly = Make("Jelly", "Untagged", typeof(BoxCollider2D), typeof(Animator), typeof(Pika_Krage_Cont));
        Engine.Step();
        Engine.Contact("OnCollisionEnter2D", jelly, Make("Charge", "ChargeBullet", typeof(CircleCollider2D)));
        Assert.True(jelly.GetComponent<Animator>().GetBool("Hit"));

        // Bubble is private. Making the bubble active after a frame in which it was inactive makes
        // the rock play its Source.
        var rock = Make("Rock").AddComponent<RockFloat>();
        var bubble = Make("Bubble");
        bubble.SetActive(false);
        Set(rock, "Bubble", bubble);
        rock.Source = Make("RockSound").AddComponent<CriAtomSource>();
        Engine.Step();
        bubble.SetActive(true);
        Engine.Step();
        Assert.Equal(CriAtomSource.Status.Playing, rock.Source.status);
        // Stopped by hand, the source stays stopped at volume 0.3 through 4.9 s and has dropped
        // below 0.3 by 5.1 s.
        rock.Source.Stop();
        Seconds(4.9f);
        Assert.Equal(CriAtomSource.Status.Stop, rock.Source.status);
        Assert.Equal(0.3f, rock.Source.volume);
        Seconds(0.2f);
        Assert.True(rock.Source.volume < 0.3f);
        // Hiding the bubble restores the volume to 0.3 after a frame, and showing it again starts
        // playback anew.
        bubble.SetActive(false);
        Engine.Step();
        Assert.Equal(0.3f, rock.Source.volume);
        bubble.SetActive(true);
        Engine.Step();
        Assert.Equal(CriAtomSource.Status.Playing, rock.Source.status);
    }
}
