using UnityEngine;

/// <summary>
/// Set a points amount that worth a collectable object
/// </summary>
[AddComponentMenu("Playground/Attributes/Collectable")]
public class CollectableAttribute : MonoBehaviour {
	public int pointsWorth = 1;

    private UIScript userInterface;

    /// <summary>
    /// Find the UIScript instance in the scene
    /// </summary>
    void Start()
    {
        // Looked up once at Start. With no UIScript in the scene, points are skipped, but the item
        // is still consumed.
        userInterface = Object.FindObjectOfType<UIScript>();
    }

    /// <summary>
    /// Auto-cal player2d when is added
    /// </summary>
    void Reset()
    {
		Utils.Collider2DDialogWindow( gameObject, true );
    }

    /// <summary>
    /// Verifies the collision with player and updates the score
    /// </summary>
    /// <param name="otherCollider">Other collider of the collision</param>
    void OnTriggerEnter2D(Collider2D otherCollider)
    {
        string otherTag = otherCollider.gameObject.tag;

        if (otherTag == "Player" || otherTag == "Player2")
        {
            // Proceed only if the user interface instance exists
            if (userInterface != null)
            {
                // Tag "Player" adds to slot 0 and "Player2" to slot 1.
                int playerNumber = otherTag == "Player" ? 0 : 1;

                userInterface.AddPoints(playerNumber, pointsWorth);
            }

            // Destroyed on any player touch, even when there is no UI to score.
            Object.Destroy(gameObject);
        }
    }
}
