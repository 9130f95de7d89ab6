using UnityEngine;

/// <summary>
/// A racer's place in the knockout race (1 = leading); the knockout HUD reads it.
/// </summary>
public class Common : MonoBehaviour {
	public int position;
}
