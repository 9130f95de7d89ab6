/*
 * Saves the "bundlePurchase" flag as "true" in PlayerPrefs, then calls unlockAllBikes.
 */
using UnityEngine;

public partial class bikeSelection : MonoBehaviour {

	void verify()
	{
		PlayerPrefs.SetString("bundlePurchase","true");
		unlockAllBikes();
	}
}
