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

    /// <summary>Holds the stick on one axis for one frame.</summary>
    protected static void Stick(string axis, float value)
    {
        Input.SetAxis(axis, value);
        Engine.Step();
        Input.SetAxis(axis, 0);
    }

    protected static void Seconds(float seconds) => Engine.Step((int)Math.Ceiling(seconds / Engine.FrameTime));

    /// <summary>The scene's SE player; Cue reads the last cue it was given.</summary>
    protected static ADXSESound Sound() => Make("SE").AddComponent<ADXSESound>();
    protected static CriAtomSource Source(Component sound) => sound.GetComponent<CriAtomSource>();
    protected static string Cue(Component sound) => Source(sound).cueName;

    /// <summary>A Canvas with TearmarineScore, its Slider and Text.</summary>
    protected static TearmarineScore Score(ADXSESound se)
    {
        var score = Make("Canvas", "Canvas", typeof(Canvas), typeof(Animator)).AddComponent<TearmarineScore>();
        score.ScoreSlider = Make("Slider").AddComponent<Slider>();
        score.Score_Obj = Make("Text", "Untagged", typeof(Text));
        Set(score, "SE_sound", se);
        return score;
    }
}
