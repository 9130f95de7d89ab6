// Stand-in for the ads plugin's AdsManager: no ads are shown; each call is logged as "ads NAME"
// (Driver.Events), so a run shows which ads the game asked for.
using UnityEngine;

public class AdsManager
{
	static AdsManager shared;

	public static AdsManager SharedObject()
	{
		if (shared == null) shared = new AdsManager();
		return shared;
	}

	public void HideBanner() { Driver.Log("ads HideBanner"); }
	public void ShowBanner() { Driver.Log("ads ShowBanner"); }
	public void ShowUnityADS() { Driver.Log("ads ShowUnityADS"); }
	public void ShowLeadboltInterstitial() { Driver.Log("ads ShowLeadboltInterstitial"); }
	public void HideLeadboltInterstitial() { Driver.Log("ads HideLeadboltInterstitial"); }
	public void HideAdmobInterstitial() { Driver.Log("ads HideAdmobInterstitial"); }
}
