using UnityEngine;

/// <summary>
/// Use for add or decrement health amount when collide with player
/// </summary>
[AddComponentMenu("Playground/Attributes/Modify Health")]
public class ModifyHealthAttribute : MonoBehaviour {
    /// <summary>
    /// Default is one point of damage. Positive values heal, up to the target's max.
    /// </summary>
    public int healthChange = -1;
    public bool destroyWhenActivated;

    /// <summary>
    /// Auto-cal player2d when is added
    /// </summary>
    void Reset()
    {
		Utils.Collider2DDialogWindow( gameObject, true );
    }

    /// <summary>
    /// Compatibility with solid colliders
    /// </summary>
    /// <param name="collisionData">Collision data of the collider</param>
    void OnCollisionEnter2D(Collision2D collisionData)
    {
        // Solid collisions are forwarded so the same rule works with trigger and non-trigger
        // colliders.
        OnTriggerEnter2D(collisionData.collider);
    }

    /// <summary>
    /// Verifies the collider against health system attribute to change the objective health amount
    /// </summary>
    /// <param name="colliderData">Collider data</param>
    void OnTriggerEnter2D(Collider2D colliderData)
    {
        var healthSystem = colliderData.gameObject.GetComponent<HealthSystemAttribute>();

        // Proceed only with valid objects 

        if (healthSystem != null)
        {
            // Objects without HealthSystemAttribute are ignored, and this object is kept.
            healthSystem.ModifyHealth(healthChange);

            // Self-destruction happens only after a health change was applied.
            if (destroyWhenActivated)
            {
				Object.Destroy(gameObject);
            }
        }
    }
}
