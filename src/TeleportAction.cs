using UnityEngine;

/// <summary>
/// Use for move an object to a new position instantly
/// </summary>
[AddComponentMenu("Playground/Actions/Teleport")]
public class TeleportAction : Action {
    public GameObject objectToMove;
    public Vector2 newPosition;
	public bool stopMovements = true;

    /// <summary>
    /// Overrides the action of teleport an object, if objectToMove is null, move the current object
    /// </summary>
    /// <param name="dataObject">Data object can be null, no affect the action</param>
    /// <returns>Result of movement action</returns>
    public override bool ExecuteAction(GameObject dataObject)
    {
		Rigidbody2D objectToMoveRigidBody2D;

        // With no objectToMove set, this object is moved instead.
        if (objectToMove != null)
        {
			// The Vector2 converts with z set to 0.
			objectToMove.transform.position = newPosition;
			objectToMoveRigidBody2D = objectToMove.GetComponent<Rigidbody2D>();
		}
		else
		{
			transform.position = newPosition;
			objectToMoveRigidBody2D = transform.GetComponent<Rigidbody2D>();
		}

        // Clears the velocity so the object does not carry its old motion past the new position.
        if ( stopMovements && objectToMoveRigidBody2D != null)
        {
			objectToMoveRigidBody2D.velocity = Vector3.zero;
			objectToMoveRigidBody2D.angularVelocity = 0;
        }

        return true;
    }
}
