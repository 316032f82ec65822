using UnityEngine;

/// <summary>
/// Use to toggle on/off an object
/// </summary>
[AddComponentMenu("Playground/Actions/On-Off")]
public class OnOffAction : Action {
	public GameObject objectToAffect;
	public bool justMakeInvisible;

	/// <summary>
	/// Toggle the state of the variable active
	/// </summary>
	/// <param name="dataObject">Unused argument, pass null</param>
	/// <returns>Done good or done bad</returns>
	public override bool ExecuteAction( GameObject dataObject )
	{
		// Returns false when no object is set or, in invisible mode, it has no SpriteRenderer.
		if( objectToAffect != null )
		{
			if( !justMakeInvisible )
			{
				objectToAffect.SetActive( !objectToAffect.activeSelf );
			}
			else
			{
				// Only the SpriteRenderer is toggled, so the object stays active and its scripts
				// keep running.
				var renderer = objectToAffect.GetComponent<SpriteRenderer>();

				if( renderer != null )
				{
					renderer.enabled = !renderer.enabled;
				}
				else
				{
					return false;
				}
			}

			return true;
		}

		return false;
	}
}
