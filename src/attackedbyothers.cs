/*
 * Tracks attack hits on an opponent that uses the controls component. Three wobbles lead to a
 * crash and a timed recovery, and the health bar uses textures assigned as fields. The player is
 * found by tag in Start. Each collision reads the attack flag from the player script that matches
 * the loaded scene name.
 */
using UnityEngine;

public class attackedByOthers : MonoBehaviour {

	public
	AnimationClip survive;

	public Texture new9;
	public Texture new1;
	public Texture new0;

	public Texture new13;

	public Transform shadow;

	public Transform healthBar;

	public AnimationClip race;

	public AnimationClip unstable;

	private bool playOnce;

	public Transform leftTarget;

	public Transform rightTarget;

	public Transform itself;

	public int count = 0;

	public Transform Player;

	public AudioClip crashSound;

	private bool countonce =true;

	private bool attacking;

	void Start () {

		countonce = true;

		count	= 0;
		
		playOnce = true;

		Player = GameObject.FindGameObjectWithTag("Player").transform;

		healthBar.transform.renderer.material.mainTexture = new13;
	}
	
	void Update () {
	
	}

	void OnCollisionEnter(Collision col)
	{	   controls c = itself.GetComponent<controls>();

		// In any other scene, attacking keeps its last value (false until first set), so attack
		// contacts do nothing.
		if (Application.loadedLevelName.Equals("endlessMode"))
		{		
			attacking = Player.GetComponent<endlessmodeControl>().isAttacking;
		}

		if (Application.loadedLevelName.Equals("heavybikeGame"))
		{		
			attacking = Player.GetComponent<endlessTallguyControl>().isAttacking;
		}	
		
		if (col.gameObject.tag.Equals("PlayerAttack")  && attacking)
		
		{
			if (!c.crashed)
			{
				// Only countonce gates the count here; unstableBike re-arms it after the unstable
				// clip ends.
				if (countonce)
				{
					c.unstability = true;
					
					itself.animation.Play(unstable.name, PlayMode.StopAll);

					Invoke("unstableBike", unstable.length);

					count ++;

					countonce = false;
				}
			}
					if (count == 1)
			       			{
							healthBar.transform.renderer.material.mainTexture = new9;	  	       	
			       			}
					else if (count == 2)
			       			{
							healthBar.transform.renderer.material.mainTexture = new1;
			       			}
					else if (count == 3)
			       			{
							healthBar.transform.renderer.material.mainTexture = new0;
			       			}

					if (count >= 3)
			       		{
						if (playOnce)
						{
							c.crashed = true;


							itself.animation.Play(survive.name, PlayMode.StopAll);

							Invoke("shadowsOn", 1.0f);

							Invoke("shadowsOff", 4.2f);

							// Crash is marked halfway through the survive clip, for example 1.5 s
							// into a 3 s clip.
							Invoke("settingcrash", survive.length / 2 );
							if (PlayerPrefs.GetInt("SoundOff") == 0)
							{
							audio.PlayOneShot(crashSound);
							}							

							Invoke("attacked", survive.length);		
	
							playOnce = false;

							// count is zeroed as soon as the crash starts. The bar keeps new0
							// until attacked restores new13.
							count = 0;
						}
			       		}
		}		
			       
	}

	private void shadowsOn()
	{
		
			shadow.gameObject.SetActive(true);
	}

	private void shadowsOff()
	{		
			shadow.gameObject.SetActive(false);
	}

	private void settingcrash()
	{
		
		  itself.GetComponent<controls>().bikeCrashed = true;
		  
		  leftTarget.position = new Vector3(leftTarget.position.x, leftTarget.position.y, Player.position.z);
		  rightTarget.position = new Vector3(rightTarget.position.x, rightTarget.position.y, Player.position.z);
	}

	private void unstableBike()
	{
		itself.GetComponent<controls>().unstability = false;
		
		countonce = true;
	}

	/// <summary>
	/// Recovery also clears bikeCrashed, which settingcrash set, so the bike can race again.
	/// </summary>
	private void attacked()
	{
		countonce = true;

		count	= 0;

		shadow.gameObject.SetActive(false);	

			itself.GetComponent<controls>().crashed = false;
	
	            playOnce = true;	

	            itself.animation.Play(race.name, PlayMode.StopAll);

		 itself.GetComponent<controls>().bikeCrashed = false;

		healthBar.transform.renderer.material.mainTexture = new13;
	}


	
}
