using UnityEngine;

/// <summary>
/// The first-run tilt lessons (show 0): moves translate's tilt stage on when translate reports the
/// lesson's edge reached. translate does the riding, pausing and sliding.
/// </summary>
public class tutorialScript : MonoBehaviour {

	public static string demoMode;
	public static bool startTilt;
	public static bool changeOnce;

	private translate tr;
	private int showTutorial;

	// Use this for initialization
	void Start () {
		demoMode="play";
		startTilt=false;
		changeOnce=false;
		showTutorial=PlayerPrefs.GetInt("show");
		tr=GameObject.Find("Player").transform.root.GetComponent<translate>();
	}

	// Update is called once per frame
	void Update () {
		if(showTutorial==0)
		{
			// The first lesson, tilt right, starts with the race.
			if(endlessTallguyControl.startGame && tr.tilt==0)
			{
				tr.tilt=11;
			}

			if(changeOnce)
			{
				changeOnce=false;
				// 11 → 12 once the right edge is reached (tilt left), 12 → 36 once the left edge is
				// reached (tilt right).
				if(tr.tilt==11 && startTilt)
				{
					tr.tilt=12;
				}
				else if(tr.tilt==12 && !startTilt)
				{
					tr.tilt=36;
				}
			}
		}
	}
}
