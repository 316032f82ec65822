// Replacement for the Unity Playground pieces that src/ uses and the repo lacks (Action,
// ConditionBase, Enums.Targets, Utils.Collider2DDialogWindow, UIScript), written from their callers.
using UnityEngine;

/// <summary>A step that a condition runs with the object that met it.</summary>
public abstract class Action : MonoBehaviour
{
    public abstract bool ExecuteAction(GameObject dataObject);
}

/// <summary>A condition holds actions and runs them all when it is met.</summary>
public abstract class ConditionBase : MonoBehaviour
{
    public bool filterByTag;
    public string filterTag = "Untagged";
    public Action[] actions = new Action[0];

    protected void ExecuteAllActions(GameObject dataObject)
    {
        foreach (var action in actions) action.ExecuteAction(dataObject);
    }
}

public static class Enums
{
    public enum Targets { ObjectThatCollided, ThisObject }
}

public static class Utils
{
    // In the editor this offers to add a 2D collider; here it adds one where the object has none.
    public static void Collider2DDialogWindow(GameObject gameObject, bool makeItTrigger)
    {
        if (gameObject.GetComponent<Collider2D>() == null) gameObject.AddComponent<BoxCollider2D>().isTrigger = makeItTrigger;
    }
}

/// <summary>The HUD's model: each player's score and health.</summary>
public class UIScript : MonoBehaviour
{
    public int[] scores = new int[2], health = new int[2];

    public void AddPoints(int playerNumber, int amount) => scores[playerNumber] += amount;
    public void SetHealth(int amount, int playerNumber) => health[playerNumber] = amount;
    public void ChangeHealth(int change, int playerNumber) => health[playerNumber] += change;
}
