/*
 * Tracks hits on an opponent bike by the player's attack. OnCollisionEnter counts contacts with
 * "PlayerAttack" objects while the player is attacking, swaps the health-bar texture for each hit,
 * and on the third hit crashes the bike through timed calls. unstableBike reopens hit counting
 * after each unstable animation, and attackedOn restores full health and racing once the survive
 * animation ends.
 */
using UnityEngine;

public class endlessAttack : MonoBehaviour {
	public Transform shadow;
	public Transform healthBar;
	public Texture new9;
	public Texture new1;
	public Texture new0;
	public Texture new13;
	public AnimationClip survive;
	public int count;
	public Transform leftTarget;
	public Transform rightTarget;
	public AnimationClip race;
	public AnimationClip unstable;
	
	private bool playOnce;
	public AudioClip crashSound;
	// Use this for initialization
	public Transform itself;
	public Transform Player;
	void Start () 
	{
		count = 0;
		countonce = true;
		playOnce = true;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		healthBar.transform.renderer.material.mainTexture = new13;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	private bool attacking;
	private bool countonce;
	void OnCollisionEnter(Collision col)
	{
		controls other = itself.GetComponent <controls>();
		if (Application.loadedLevelName.Equals ("endlessMode")) 
		{
			// In other scenes attacking keeps its previous value.
			attacking = Player.GetComponent<endlessmodeControl>().isAttacking;
		}
		if (Application.loadedLevelName.Equals ("heavybikeGame")) 
		{
			attacking = Player.GetComponent<endlessTallguyControl>().isAttacking;
		}
		if (col.gameObject.tag.Equals ("PlayerAttack") && attacking) 
		{	
			// countonce lets only one hit count per unstable animation, and no hit counts while
			// the controls report crashed.
			if(!other.crashed && countonce)
			{
				count++;
				itself.GetComponent<controls>().unstability = true;
				itself.animation.Play(unstable.name,PlayMode.StopAll);
				Invoke("unstableBike",unstable.length);
				countonce = false;
			}
			if (count == 1)
				healthBar.transform.renderer.material.mainTexture =  new9;
			else if(count == 2)
				healthBar.transform.renderer.material.mainTexture = new1;
			else if(count == 3)
				healthBar.transform.renderer.material.mainTexture = new0;
			// playOnce stops the crash sequence from restarting on later contacts until attackedOn
			// resets it.
			if(count >= 3 && playOnce)
			{
				if(PlayerPrefs.GetInt("SoundOff")==0)
				{
					audio.PlayOneShot(crashSound);
				}
				other.crashed =true;
				Invoke ("shadowsOn",1f);
				Invoke ("shadowsOff",4.2f);
				itself.animation.Play(survive.name,PlayMode.StopAll);
				// With these delays the shadow appears at 1 s, the bike is marked bikeCrashed at
				// 1.5 s, and the shadow hides at 4.2 s unless attackedOn hides it first.
				Invoke ("settingcrash", 1.5f);
				Invoke ("attackedOn",survive.length);
				playOnce = false;
				
			}
		}
	}
	void unstableBike()
	{
		itself.GetComponent<controls>().unstability = false;
		countonce = true;
	}
	void shadowsOn()
	{
		shadow.gameObject.SetActive(true);
	}
	void shadowsOff()
	{
		shadow.gameObject.SetActive(false);
	}
	void settingcrash()
	{
		
		itself.GetComponent<controls>().bikeCrashed = true;
		
		// Moves both targets to the player's z, keeping their x and y.
		leftTarget.position = new Vector3(leftTarget.position.x,leftTarget.position.y,Player.position.z);
		rightTarget.position = new Vector3(rightTarget.position.x,rightTarget.position.y,Player.position.z);
	}
	void attackedOn()
	{
		// Resetting count, countonce and playOnce here lets the next three hits crash the bike
		// again.
		count = 0;
		countonce = true;
		shadow.gameObject.SetActive(false);
		itself.GetComponent <controls>().crashed = false;
		itself.GetComponent <controls>().bikeCrashed = false;
		playOnce = true;
		itself.animation.Play(race.name,PlayMode.StopAll);
		healthBar.transform.renderer.material.mainTexture =  new13;
	}
}
