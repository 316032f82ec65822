using UnityEngine;

/// <summary>
/// Use to define a condition behaviour done by a collision with filter
/// </summary>
[AddComponentMenu("Playground/Conditions/Condition Collision")]
[RequireComponent(typeof(Collider2D))]
public class ConditionCollision : ConditionBase {
    /// <summary>
    /// Auto-cal player2d when is added
    /// </summary>
    void Reset()
    {
		// Passes false here, unlike the attribute scripts.
		Utils.Collider2DDialogWindow( gameObject, false );
    }

    /// <summary>
    /// Verify the condition to do the actions added
    /// </summary>
    /// <param name="collision">Object that collisioned</param>
    void OnCollisionEnter2D( Collision2D collision )
    {
		// With filterByTag off, every solid collision runs the actions. Trigger contacts never
		// reach this method.
		if( collision.collider.CompareTag( filterTag ) || !filterByTag )
		{
			ExecuteAllActions( collision.gameObject );
		}
    }
}
