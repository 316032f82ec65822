using UnityEngine;

/// <summary>
/// Utility attribute for smart recognize shoot's owner
/// </summary>
[AddComponentMenu("Playground/Attributes/Bullet")]
public class BulletAttribute : MonoBehaviour {
	/// <summary>
	/// Hidden from the inspector, so it is only set from code.
	/// </summary>
	[HideInInspector]
	public int playerId;

	/// <summary>
	/// Auto-cal player2d when is added
	/// </summary>
	void Reset()
	{
		// Reset runs in the editor when the component is added or reset.
		Utils.Collider2DDialogWindow( gameObject, true );
	}
}
