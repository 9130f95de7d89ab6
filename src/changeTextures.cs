/*
 * Shows the mode-selection buttons as unlocked or locked. Start reads unlock strings from
 * PlayerPrefs and loads each button's texture from Resources, using the _L variant when locked. It
 * then jumps to level selection if bikeSelection.backToMode is set.
 */
using UnityEngine;
public class changeTextures : MonoBehaviour {
	
	public Transform bikeSelectionMode;
	public Transform levelSelection;
	public Transform timeAttack;
	public Transform endless;
	public Transform knockout;
	private string knockOutUnlocked;
	private string endlessUnlocked;
	private string timeAttackUnlocked;
	private string stuntRaceUnlocked;
	private int showTutorial;
	// Use this for initialization
	void Start () 
	{
		showTutorial = PlayerPrefs.GetInt("show");
		knockOutUnlocked = PlayerPrefs.GetString ("KnockOutUnlocked");
		endlessUnlocked = PlayerPrefs.GetString ("endlessUnlocked");
		timeAttackUnlocked = PlayerPrefs.GetString ("timeAttackUnlocked");
		stuntRaceUnlocked = PlayerPrefs.GetString ("stuntRaceUnlocked");
		// A "show" value of 0, which is also GetInt's default when the key is unset, displays
		// knockout and time attack as locked and endless as unlocked regardless of saved state.
		if (showTutorial == 0) 
		{
			knockOutUnlocked = timeAttackUnlocked  = "false";
			endlessUnlocked = "true"; 
		}
		// Only the exact string "true" counts as unlocked; a missing key yields an empty string
		// and shows as locked.
		if (timeAttackUnlocked.Equals("true"))
			timeAttack.GetComponent<UITexture> ().mainTexture = Resources.Load<Texture2D> ("Time-Attack2");
		else
			timeAttack.GetComponent<UITexture> ().mainTexture = Resources.Load<Texture2D> ("Time-Attack2_L");
		
		if (knockOutUnlocked.Equals("true"))
			knockout.GetComponent<UITexture> ().mainTexture = Resources.Load<Texture2D> ("knockout");
		else
			knockout.GetComponent<UITexture> ().mainTexture = Resources.Load<Texture2D> ("knock_out_L");
		
		if (endlessUnlocked.Equals("true"))
			endless.GetComponent<UITexture>().mainTexture = Resources.Load<Texture2D> ("Endless");
		else
			endless.GetComponent<UITexture>().mainTexture = Resources.Load<Texture2D> ("endless_L");

		if(bikeSelection.backToMode)
		{
			bikeSelectionMode.gameObject.SetActive (false);
			Time.timeScale = 1;
			levelSelection.gameObject.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
