using UnityEngine;

/// <summary>
/// Use for add and control health and lives of the player object
/// </summary>
[AddComponentMenu("Playground/Attributes/Health System")]
public class HealthSystemAttribute : MonoBehaviour {
    public int health = 3;

    private UIScript ui;

    private int maxHealth;
    private int playerNumber;

    /// <summary>
    /// We set the player object health
    /// </summary>
    void Start()
    {
        ui = Object.FindObjectOfType<UIScript>();

        // Only "Player" and "Player2" map to UI slots. Any other tag gets -1, and the UI is never
        // updated.
        switch (gameObject.tag)
        {
            case "Player":
                playerNumber = 0;

                break;
            case "Player2":
                playerNumber = 1;

                break;
            default:
                playerNumber = -1;

                break;
        }

        if (ui != null && playerNumber != -1)
        {
            ui.SetHealth(health, playerNumber);
        }

        // maxHealth is the starting health, so healing can never go above it.
        maxHealth = health;
    }

    /// <summary>
    /// Modify and notify the health amount of object
    /// </summary>
    /// <param name="amount">Amount to modify</param>
	public void ModifyHealth(int amount)
    {
        // Don't allow the health amount is greater than maxHealth

        if (health + amount > maxHealth)
        {
            // Example: health 2, max 3, amount +5 becomes +1. Losses are not clamped, so health
            // can go below 0.
            amount = maxHealth - health;
        }

        health += amount;

        if (ui != null && playerNumber != -1)
        {
            // The UI gets the clamped change, not the new total.
            ui.ChangeHealth(amount, playerNumber);
        }

        // The object is removed when health reaches 0 or below.
        if (health <= 0)
        {
			Object.Destroy(gameObject);
        }
    }
}
