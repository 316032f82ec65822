/*
 * Checks the playground components: health and collectable attributes reporting to a UI script,
 * health modifiers, a collision condition that runs a list of actions, the actions on their own,
 * and the colliders their Reset adds. Contacts are raised directly between box-collider objects,
 * and a frame step follows wherever a destroyed object must then read as false.
 */
using UnityEngine;
using Xunit;

public class PlaygroundTests : GameTest
{
    static GameObject Solid(string name, string tag = "Untagged") => Make(name, tag, typeof(BoxCollider2D));

    [Fact]
    public void CollectablesScoreAndModifiersChangeHealthUpToItsStart()
    {
        var ui = Make("UI").AddComponent<UIScript>();
        // The UI tracks health by tag: Player in slot 0, Player2 in slot 1, and the untagged crate
        // in neither; health left unset starts at 3.
        var one = Solid("One", "Player").AddComponent<HealthSystemAttribute>();
        var two = Solid("Two", "Player2").AddComponent<HealthSystemAttribute>();
        two.health = 5;
        Solid("Crate").AddComponent<HealthSystemAttribute>().health = 7;
        var coin = Solid("Coin").AddComponent<CollectableAttribute>();
        coin.pointsWorth = 4;
        var gem = Solid("Gem").AddComponent<CollectableAttribute>();
        Engine.Step();
        Assert.Equal(new[] { 3, 5 }, ui.health);

        // The coin's 4 points go to player one and the gem's default 1 point to player two.
        Engine.Contact("OnTriggerEnter2D", coin.gameObject, one.gameObject);
        Engine.Contact("OnTriggerEnter2D", gem.gameObject, two.gameObject);
        Assert.Equal(new[] { 4, 1 }, ui.scores);
        // An unset spike takes 1 health, and a +5 potion only restores it to its starting 3.
        var spike = Solid("Spike").AddComponent<ModifyHealthAttribute>();
        Engine.Contact("OnTriggerEnter2D", spike.gameObject, one.gameObject);
        Assert.Equal(2, one.health);
        var potion = Solid("Potion").AddComponent<ModifyHealthAttribute>();
        potion.healthChange = 5;
        potion.destroyWhenActivated = true;
        Engine.Contact("OnCollisionEnter2D", potion.gameObject, one.gameObject);
        Assert.Equal(3, one.health);
        Assert.Equal(new[] { 3, 5 }, ui.health);
        // Touching a rock that has no health leaves a destroy-on-activation spike in place.
        spike.destroyWhenActivated = true;
        Engine.Contact("OnTriggerEnter2D", spike.gameObject, Solid("Rock"));
        Engine.Step();
        Assert.False(coin || gem || potion);
        Assert.True(spike);
        // A -3 hit takes health from 3 to 0, which removes the player along with the spike.
        spike.healthChange = -3;
        Engine.Contact("OnTriggerEnter2D", spike.gameObject, one.gameObject);
        Engine.Step();
        Assert.Equal(0, ui.health[0]);
        Assert.False(one || spike);
    }

    [Fact]
    public void WithoutAUIScriptACollectableIsStillTaken()
    {
        // The coin is removed even though no UIScript exists to score it.
        var coin = Solid("Coin").AddComponent<CollectableAttribute>();
        Engine.Step();
        Engine.Contact("OnTriggerEnter2D", coin.gameObject, Solid("player", "Player"));
        Engine.Step();
        Assert.False(coin);
    }

    [Fact]
    public void ConditionRunsItsActionsOnTheFilteredCollision()
    {
        // Only Player-tagged collisions pass the filter; the actions then run in order: teleport
        // moves the door to (7, 8) and clears its velocity, and destroy removes the other object,
        // leaving Poof at its position (2, 0).
        var door = Make("Door", "Untagged", typeof(BoxCollider2D), typeof(Rigidbody2D));
        door.GetComponent<Rigidbody2D>().velocity = new Vector2(1, 1);
        var condition = door.AddComponent<ConditionCollision>();
        condition.filterByTag = true;
        condition.filterTag = "Player";
        var teleport = door.AddComponent<TeleportAction>();
        teleport.newPosition = new Vector2(7, 8);
        var destroy = door.AddComponent<DestroyAction>();
        destroy.deathEffect = Engine.Prefab(new GameObject("Poof"));
        condition.actions = new Action[] { teleport, destroy };
        var rock = Solid("Rock");
        var player = Solid("player", "Player");
        player.transform.position = new Vector3(2, 0);
        Engine.Step();

        Engine.Contact("OnCollisionEnter2D", door, rock);
        Engine.Step();
        Assert.Equal(Vector3.zero, door.transform.position);
        Assert.True(rock);
        Engine.Contact("OnCollisionEnter2D", door, player);
        Engine.Step();
        Assert.Equal(new Vector3(7, 8), door.transform.position);
        Assert.Equal(Vector2.zero, door.GetComponent<Rigidbody2D>().velocity);
        Assert.False(player);
        Assert.Equal(new Vector3(2, 0), GameObject.Find("Poof(Clone)").transform.position);
        // With filtering off, any collision runs the actions, so the rock is destroyed too.
        condition.filterByTag = false;
        Engine.Contact("OnCollisionEnter2D", door, rock);
        Engine.Step();
        Assert.False(rock);
    }

    [Fact]
    public void ActionsDestroyLoadToggleAndTeleport()
    {
        // Resets into Level1 so the unnamed load action has a scene to reload.
        Engine.Reset("Level1");
        var self = Make("Self");
        self.transform.position = new Vector3(1, 1);
        var destroy = self.AddComponent<DestroyAction>();
        // ThisObject destroys the action's own object, not the one passed to ExecuteAction.
        destroy.target = Enums.Targets.ThisObject;
        destroy.deathEffect = Engine.Prefab(new GameObject("Poof"));
        Assert.True(destroy.ExecuteAction(Solid("Other")));
        Engine.Step();
        Assert.False(self);
        Assert.True(GameObject.Find("Other"));
        Assert.Equal(new Vector3(1, 1), GameObject.Find("Poof(Clone)").transform.position);

        var toggle = Make("Switch").AddComponent<OnOffAction>();
        // ExecuteAction reports false when there is nothing to toggle, and also in invisible mode
        // when the target lacks a SpriteRenderer.
        Assert.False(toggle.ExecuteAction(null));
        toggle.objectToAffect = Make("Lamp");
        Assert.True(toggle.ExecuteAction(null));
        Assert.False(toggle.objectToAffect.activeSelf);
        toggle.justMakeInvisible = true;
        Assert.False(toggle.ExecuteAction(null));
        var sprite = toggle.objectToAffect.AddComponent<SpriteRenderer>();
        Assert.True(toggle.ExecuteAction(null));
        Assert.False(sprite.enabled);

        var teleport = Make("Teleporter").AddComponent<TeleportAction>();
        teleport.objectToMove = Make("Box", "Untagged", typeof(Rigidbody2D));
        teleport.objectToMove.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
        teleport.newPosition = new Vector2(-4, 2);
        // With stopMovements off, the box keeps its (3, 0) velocity.
        teleport.stopMovements = false;
        Assert.True(teleport.ExecuteAction(null));
        Assert.Equal(new Vector3(-4, 2), teleport.objectToMove.transform.position);
        Assert.Equal(new Vector2(3, 0), teleport.objectToMove.GetComponent<Rigidbody2D>().velocity);

        // An empty levelName reloads the current scene, which removes the loader; a named level
        // loads that scene instead.
        var load = Make("Loader").AddComponent<LoadLevelAction>();
        Assert.True(load.ExecuteAction(null));
        Engine.Step();
        Assert.Equal("Level1", Scene);
        Assert.False(load);
        load = Make("Loader").AddComponent<LoadLevelAction>();
        load.levelName = "Level2";
        load.ExecuteAction(null);
        Engine.Step();
        Assert.Equal("Level2", Scene);
    }

    [Fact]
    public void ResetGivesACollider()
    {
        // Reset adds a BoxCollider2D, a trigger for each attribute but not for ConditionCollision,
        // and adds none when a CircleCollider2D is present.
        foreach (var type in new[] { typeof(BulletAttribute), typeof(CollectableAttribute), typeof(ModifyHealthAttribute), typeof(ConditionCollision) })
        {
            var bare = Make("Bare", "Untagged", type);
            bare.SendMessage("Reset");
            Assert.Equal(type != typeof(ConditionCollision), bare.GetComponent<BoxCollider2D>().isTrigger);
            var circle = Make("Round", "Untagged", typeof(CircleCollider2D), type);
            circle.SendMessage("Reset");
            Assert.Null(circle.GetComponent<BoxCollider2D>());
        }
    }
}
