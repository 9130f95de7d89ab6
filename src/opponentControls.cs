using UnityEngine;

/// <summary>
/// A fat rival's state in the knockout race, on the rider (child 1 of "opponentN"). The level sets
/// how many rivals race; knockoutopponentTranslate moves them and attackedScript takes the hits.
/// </summary>
public class opponentControls : MonoBehaviour {

	public bool unstability;
	public bool crashed;
	public bool bikeCrashed;
	public bool startRace;
	public bool left;
	public bool right;

	private int number;
	private int level;
	private Transform player;

	void Awake () {
		startRace=true;
		crashed=false;
		bikeCrashed=false;
		unstability=false;
		level=PlayerPrefs.GetInt("KnockOutLevel");
		for(int n=1;n<=5;n++)
		{
			GameObject go=GameObject.Find("opponent"+n);
			if(go!=null && go.transform.root==transform.root)
			{
				number=n;
			}
		}
		// Level L races 6 - L rivals (opponent1 to opponent(6 - L)); the others leave the race.
		if(number>6-level)
		{
			transform.root.gameObject.SetActive(false);
		}
	}

	// Use this for initialization
	void Start () {
		player=GetComponent<attackedScript>().Player;
	}

	// Update is called once per frame
	void Update () {
		left=transform.position.x<player.position.x;
		right=!left;
	}

	/// <summary>
	/// The player hit this rival during its punch; its attack ends.
	/// </summary>
	public void punchOn()
	{
		animation.Play(GetComponent<attackedScript>().race.name,PlayMode.StopAll);
	}

	/// <summary>
	/// The player hit this rival during its kick; its attack ends.
	/// </summary>
	public void attackOn()
	{
		animation.Play(GetComponent<attackedScript>().race.name,PlayMode.StopAll);
	}
}
