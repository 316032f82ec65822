/*
 * Checks the heart gauge and health. The constructor builds a sound player, an enemy attack area,
 * HpManager on a canvas and PlayerHp on a bare player, then runs one frame so the gauge fills its
 * panels. Each test sends contacts through Engine.Contact with the player as receiver, then reads
 * hp, lit hearts, cues, animator flags and shake-bar positions. The last test drives Trap and
 * WaveMove against a full player.
 */
using UnityEngine;
using Xunit;

public class HeartTests : GameTest
{
    readonly ADXSESound se;
    readonly HpManager hearts;
    readonly PlayerHp health;
    readonly GameObject attack;

    public HeartTests()
    {
        se = Sound();
        attack = Make("Attack", "EnemyAttackArea", typeof(BoxCollider2D), typeof(EnemyAttackPoint));
        hearts = Hearts(se, Make("Canvas", "Canvas", typeof(Canvas), typeof(Animator)).transform);
        // The player holds only a collider, so Health adds the Animator that PlayerHp needs.
        health = Health(se, hearts, Make("player", "Player", typeof(CircleCollider2D)));
        // One frame before any test lets the gauge create its three lit and three unlit hearts.
        Engine.Step();
    }

    bool Lit(int i) => hearts.hpOnPanel.transform.GetChild(i).gameObject.activeSelf;
    void Touch(GameObject item, string message = "OnTriggerEnter2D") => Engine.Contact(message, health.gameObject, item);

    [Fact]
    public void EnemyAttacksTakeTheirAttackPointInHeartsUntilGameOver()
    {
        Assert.Equal(3, hearts.hpOnPanel.transform.childCount);
        Assert.Equal(3, hearts.hpOffPanel.transform.childCount);
        var first = (RectTransform)hearts.hpOnPanel.transform.GetChild(0);
        Assert.Equal(new Vector2(64, 60), first.sizeDelta);
        Assert.Equal(192, first.position.x, 3);
        Assert.Equal(978, first.position.y, 3);
        var bar = hearts.shakeBars[4].transform;
        // Moving the last bar to a known spot lets the test see the shake move it and then put it
        // back.
        bar.localPosition = new Vector3(10, 20);

        // Three hearts less an attack point of 2 leaves hp 1, so heart 1 goes dark while heart 0
        // stays lit.
        attack.GetComponent<EnemyAttackPoint>().attackPoint = 2;
        Touch(attack);
        Assert.Equal(1, hearts.hp);
        Assert.False(Lit(1));
        Assert.True(Lit(0));
        Assert.Equal("PlayerDamage", Cue(se));
        Assert.True(health.anim.GetBool("Damage") && health.Damage);
        Engine.Step();
        Assert.NotEqual(new Vector3(10, 20), bar.localPosition);
        // A 0.5 s shake followed by 0.6 s of frames has ended, so the bar is back where it was
        // put.
        hearts.shakeBars[4].Shake(0.5f, 5.25f);
        Seconds(0.6f);
        Assert.Equal(new Vector3(10, 20), bar.localPosition);

        // While Damage is set, a further hit by collision takes nothing, and the icon swaps to its
        // damage form.
        Touch(attack, "OnCollisionEnter2D");
        Assert.Equal(1, hearts.hp);
        Assert.False(hearts.Icon.activeSelf);
        Assert.True(hearts.DamageIcon.activeSelf);
        // After 5 s the Damage flag has cleared, so a hit of 1 takes the last heart and sets
        // GameOver; later hits keep hp at 0.
        Seconds(5);
        Assert.False(health.anim.GetBool("Damage"));
        attack.GetComponent<EnemyAttackPoint>().attackPoint = 1;
        Touch(attack, "OnCollisionEnter2D");
        Engine.Step();
        Assert.Equal(0, hearts.hp);
        Assert.True(hearts.GetComponent<Animator>().GetBool("GameOver"));
        Seconds(5.1f);
        Touch(attack);
        Assert.Equal(0, hearts.hp);
    }

    [Fact]
    public void PickupsRestoreAndAddHeartsAndTheDeadZoneTakesThemAll()
    {
        Touch(attack);
        var recovery = Make("Recovery", "RecoveryItem", typeof(BoxCollider2D));
        Touch(recovery);
        Assert.Equal(3, hearts.hp);
        Assert.True(Lit(2));
        Assert.Equal("PlayerRecovery", Cue(se));
        // A recovery at full health stays at 3, since hp is capped at maxHp.
        Touch(Make("Recovery", "RecoveryItem", typeof(BoxCollider2D)));
        Assert.Equal(3, hearts.hp);
        var maxUp = Make("MaxUp", "MaxHpUpItem", typeof(BoxCollider2D));
        Touch(attack);
        Touch(maxUp);
        Engine.Step();
        // Both pickups are destroyed by the next frame, so their Unity null checks are false;
        // MaxHpUp raises maxHp to 4 and fills it.
        Assert.False(recovery || maxUp);
        Assert.Equal(4, hearts.maxHp);
        Assert.Equal(4, hearts.hp);
        Assert.True(Lit(0) && Lit(1) && Lit(2) && Lit(3));

        // The dead zone takes every heart even while muteki is still set.
        Assert.True(health.muteki);
        Touch(Make("Pit", "DeadZone", typeof(BoxCollider2D)));
        Assert.Equal(0, hearts.hp);
        Assert.False(Lit(0));
    }

    [Fact]
    public void NetTrapHoldsThePlayerUntilThreePressesAndTheWaveCarriesIt()
    {
        var controller = Player(se, Score(se));
        var trap = Make("Trap", "Untagged", typeof(BoxCollider2D)).AddComponent<Trap>();
        trap.Con = controller;
        Tap("z");
        Tap("z");
        Engine.Contact("OnTriggerEnter2D", trap.gameObject, Make("Okutan", "Okutan", typeof(BoxCollider2D)));
        Assert.False(controller.enabled);
        // Presses made before the trap closed do not count. After it closes, z and pad button 2
        // both count, and the third press frees the player.
        Tap("z");
        Tap("joystick button 2");
        Assert.False(controller.enabled);
        Tap("z");
        Assert.True(controller.enabled);

        var wave = Make("Wave", "Untagged", typeof(BoxCollider2D)).AddComponent<WaveMove>();
        wave.Player = Make("Target").transform;
        wave.speed = 0.5f;
        // The frame before contact leaves the target in place. Two frames inside at speed 0.5
        // carry it to x 1, and leaving stops it there.
        Engine.Step();
        Engine.Contact("OnTriggerEnter2D", wave.gameObject, controller.gameObject);
        Engine.Step(2);
        Assert.Equal(1, wave.Player.position.x, 4);
        Engine.Contact("OnTriggerExit2D", wave.gameObject, controller.gameObject);
        Engine.Step(2);
        Assert.Equal(1, wave.Player.position.x, 4);
    }
}
