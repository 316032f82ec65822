using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and ends with no exception thrown by a script.</summary>
public abstract class GameTest : IDisposable
{
    protected GameTest() => Engine.Reset();

    public virtual void Dispose() => Assert.Empty(Engine.Errors);

    protected static GameObject Selected => UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
    protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    /// <summary>An object as a scene holds it, with its tag and components.</summary>
    protected static GameObject Make(string name, string tag = "Untagged", params Type[] components) =>
        new GameObject(name, components) { tag = tag };

    /// <summary>Sets an inspector value, [SerializeField] private ones included.</summary>
    protected static void Set(object target, string field, object value)
    {
        for (var t = target.GetType(); ; t = t.BaseType)
        {
            var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null) { f.SetValue(target, value); return; }
        }
    }

    /// <summary>Presses a key for one frame, then releases it.</summary>
    protected static void Tap(string key)
    {
        Input.Press(key);
        Engine.Step();
        Input.Release(key);
    }

    /// <summary>Holds the stick on one axis for some frames, one by default.</summary>
    protected static void Stick(string axis, float value, int frames = 1)
    {
        Input.SetAxis(axis, value);
        Engine.Step(frames);
        Input.SetAxis(axis, 0);
    }

    protected static void Seconds(float seconds) => Engine.Step((int)Math.Ceiling(seconds / Engine.FrameTime));

    /// <summary>The scene's SE player; Cue reads the last cue it was given.</summary>
    protected static ADXSESound Sound() => Make("SE").AddComponent<ADXSESound>();
    protected static CriAtomSource Source(Component sound) => sound.GetComponent<CriAtomSource>();
    protected static string Cue(Component sound) => Source(sound).cueName;

    /// <summary>Seeds Random so that the game's next Random.Range(0, 101) gives this roll.</summary>
    protected static void NextRoll(int roll)
    {
        for (int seed = 0; ; seed++)
        {
            UnityEngine.Random.InitState(seed);
            if (UnityEngine.Random.Range(0, 101) != roll) continue;
            UnityEngine.Random.InitState(seed);
            return;
        }
    }

    /// <summary>How many live objects bear this name.</summary>
    protected static int Count(string name) => System.Linq.Enumerable.Count(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == name);

    /// <summary>A prefab on the "Bullet" layer with a Rigidbody2D, as the player's shots are.</summary>
    protected static GameObject BulletPrefab(string name)
    {
        var bullet = Engine.Prefab(new GameObject(name) { layer = LayerMask.NameToLayer("Bullet") });
        bullet.AddComponent<Rigidbody2D>();
        return bullet;
    }

    /// <summary>The player as its scene holds it, beside the Main Camera: PlayerController with its Animator, Rigidbody2D,
    /// scissors child, shoot position, Hunbari gauge, score, sound and shot prefabs.</summary>
    protected static PlayerController Player(ADXSESound se, TearmarineScore score)
    {
        Make("Main Camera", "MainCamera", typeof(Camera));
        var player = Make("player", "Player", typeof(CircleCollider2D), typeof(Rigidbody2D), typeof(Animator));
        var scissors = Make("Scissors");
        scissors.transform.SetParent(player.transform);
        var controller = player.AddComponent<PlayerController>();
        controller.anim = player.GetComponent<Animator>();
        controller.shootPos = Make("ShootPos").transform;
        controller.shootPos.SetParent(scissors.transform);
        controller.bullet = BulletPrefab("Bullet");
        controller.stopShootBullet = BulletPrefab("ChargeBullet");
        controller.Laserbullet = BulletPrefab("Laser");
        controller.Hunbari = Make("Hunbari", "Untagged", typeof(Image));
        Set(controller, "Score", score);
        Set(controller, "SE_sound", se);
        return controller;
    }

    /// <summary>HpManager on the HUD canvas: heart prefabs, both panels, the icons, its Animator and five ShakeBars.</summary>
    protected static HpManager Hearts(ADXSESound se, Component canvas)
    {
        var hearts = canvas.gameObject.AddComponent<HpManager>();
        hearts.hpOnPfb = Engine.Prefab(new GameObject("HpOn", typeof(RectTransform)));
        hearts.hpOffPfb = Engine.Prefab(new GameObject("HpOff", typeof(RectTransform)));
        hearts.hpOnPanel = Make("HpOnPanel");
        hearts.hpOffPanel = Make("HpOffPanel");
        hearts.Icon = Make("Icon");
        hearts.DamageIcon = Make("DamageIcon");
        for (int i = 0; i < hearts.shakeBars.Length; i++) hearts.shakeBars[i] = Make("HpBar" + i).AddComponent<ShakeBar>();
        Set(hearts, "SE_sound", se);
        return hearts;
    }

    /// <summary>PlayerHp on the player, with its Animator and the HUD canvas.</summary>
    protected static PlayerHp Health(ADXSESound se, HpManager hearts, GameObject player)
    {
        var health = player.AddComponent<PlayerHp>();
        health.canvas = hearts.GetComponent<Canvas>();
        health.anim = player.GetComponent<Animator>() ?? player.AddComponent<Animator>();
        Set(health, "SE_sound", se);
        return health;
    }

    /// <summary>A Canvas with TearmarineScore, its Slider and Text.</summary>
    protected static TearmarineScore Score(ADXSESound se)
    {
        var score = Make("Canvas", "Canvas", typeof(Canvas), typeof(Animator)).AddComponent<TearmarineScore>();
        score.ScoreSlider = Make("Slider").AddComponent<Slider>();
        score.Score_Obj = Make("Text", "Untagged", typeof(Text));
        Set(score, "SE_sound", se);
        return score;
    }

    /// <summary>A stage's HUD and player: the Canvas with TearmarineScore, HpManager and Medal, and
    /// the player with PlayerController and PlayerHp.</summary>
    protected static Medal Stage(ADXSESound se)
    {
        var score = Score(se);
        var hearts = Hearts(se, score);
        var medal = score.gameObject.AddComponent<Medal>();
        medal.playerController = Player(se, score);
        medal.playerHp = Health(se, hearts, medal.playerController.gameObject);
        return medal;
    }

    /// <summary>A music source, playing as the scene starts it.</summary>
    protected static CriAtomSource Music(string name, float volume = 1)
    {
        var music = Make(name).AddComponent<CriAtomSource>();
        music.volume = volume;
        music.Play();
        return music;
    }

    /// <summary>The stage music stopped, and stays stopped when played again: it was stopped once.</summary>
    protected static void StoppedOnce(CriAtomSource music)
    {
        Assert.Equal(CriAtomSource.Status.Stop, music.status);
        music.Play();
        Engine.Step();
        Assert.Equal(CriAtomSource.Status.Playing, music.status);
    }

    protected static void PlayedOnce(CriAtomSource jingle)
    {
        Assert.Equal(CriAtomSource.Status.Playing, jingle.status);
        jingle.Stop();
        Engine.Step();
        Assert.Equal(CriAtomSource.Status.Stop, jingle.status);
    }
}
