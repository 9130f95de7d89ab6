using UnityEngine;

/// <summary>
/// Very simple script that activates or deactivates something when the specified action happens.
/// To be used in combination with UIButton script.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;		// Game object to be activated
	public bool state = true;		// State to set the game object

	/// <summary>
	/// This sets rather than toggles, so repeated clicks apply the same state. A null target is
	/// ignored.
	/// </summary>
	void OnClick()
	{
		if (target != null) NGUITools.SetActive(target, state);
	}
}
