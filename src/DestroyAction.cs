using UnityEngine;

/// <summary>
/// Destroy an object or an effect object
/// </summary>
[AddComponentMenu("Playground/Actions/Destroy Action")]
public class DestroyAction : Action {
    public Enums.Targets target = Enums.Targets.ObjectThatCollided;

    public GameObject deathEffect;

    /// <summary>
    /// Destoy an object or an object of colliderData with deathEffect is it has
    /// </summary>
    /// <param name="otherObject">Collider data as game object</param>
    /// <returns>Result of destroy action</returns>
    public override bool ExecuteAction(GameObject otherObject)
    {
        if (deathEffect != null)
        {
			// The effect spawns at the collided object when the target is ObjectThatCollided and
			// that object exists. Otherwise it spawns at this object.
			GameObject instance = Object.Instantiate(deathEffect);
			Vector3 deathPosition = otherObject == null ? transform.position : otherObject.transform.position;
			instance.transform.position = target == Enums.Targets.ObjectThatCollided ? deathPosition : transform.position;
        }

        if (target == Enums.Targets.ObjectThatCollided)
        {
            // With a null otherObject nothing is destroyed, yet the result is still true.
            if (otherObject != null)
            {
				Object.Destroy(otherObject);
            }
        }
        else
        {
			// Every other target removes this object.
			Object.Destroy(gameObject);
        }

        return true;
    }
}
