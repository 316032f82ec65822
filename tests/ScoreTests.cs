using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreTests : GameTest
{
    [Fact]
    public void TouchingATearmarineTakesItAndRaisesTheScore()
    {
        var se = Sound();
        var score = Score(se);
        var player = Make("player", "Player", typeof(CircleCollider2D));
        player.AddComponent<TearmarineCount>().canvas = score.GetComponent<Canvas>();
        var pickup = Make("Tearmarine", "Tearmarine", typeof(CircleCollider2D), typeof(Tearmarine));
        Engine.Step();

        Engine.Contact("OnTriggerEnter2D", player, pickup);
        Engine.Step(2);

        Assert.False(pickup);
        Assert.Equal("1", score.Score_Obj.GetComponent<Text>().text);
        Assert.Equal("TearMarineGet", Cue(se));
    }
}
