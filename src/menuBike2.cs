/*
 * Counts exits from any trigger whose name contains TimeFinish in the static count, ignoring
 * further exits for five seconds.
 */
using UnityEngine;

public class menuBike2 : MonoBehaviour {
	public static int count;
	bool countOnce;
	void Start () { count = 0; countOnce = true; }
	void OnTriggerExit (Collider col) {
		if (col.name.Contains("TimeFinish") && countOnce) {
			count++;
			countOnce = false;
			Invoke("setting", 5);
		}
	}
	void setting () { countOnce = true; }
}
