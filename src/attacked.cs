/*
 * Counts attack hits on an opponent rider, shows the count as a health bar texture, and after
 * three hits runs a crash and recovery sequence. A hit raises count at most once per wobble, gated
 * by the shared tallguyControls.hitOnce and the local countonce. Timed Invoke calls then clear the
 * wobble, show and hide the shadow, mark the bike crashed, and restore the rider once the survive
 * clip ends.
 */
using UnityEngine;

public class attacked : MonoBehaviour {

	public Transform shadow;

	public Transform healthBar;

	public AnimationClip survive;

	public AnimationClip unstable;

	public Transform leftTarget;
	public Transform rightTarget;

	public int count = 0;

	public AnimationClip race;

	public Transform itself;

	private bool playOnce;

	private bool countonce;

	public AudioClip crashSound;

	public Transform Player;
	
	void Start () {

		countonce = true;

		count	= 0;
		
		playOnce = true;

		healthBar.transform.renderer.material.mainTexture = 
					Resources.Load("New-13") as Texture; 
	}
	
	void Update () {
	
	}

	private void unstableBike()
	{
		transform.GetComponent<opponentControl>().unstability = false;
		
		countonce = true;
	}
	/// <summary>
	/// Runs 1.5 s into the crash and moves both target transforms to the player's z at that moment.
	/// </summary>
	private void settingcrash()
	{
		transform.GetComponent<opponentControl>().bikeCrashed = true;

		leftTarget.position = new Vector3(leftTarget.position.x, leftTarget.position.y, Player.position.z);
		rightTarget.position = new Vector3(rightTarget.position.x, rightTarget.position.y, Player.position.z);
	}

	void OnCollisionEnter(Collision col)
	{	 opponentControl op = transform.GetComponent<opponentControl>();
		
		if (col.gameObject.tag.Equals("PlayerAttack") && Player.GetComponent<tallguyControls>().isAttacking)
		
		{
			if (!op.crashed)
			{
				// countonce stays false until unstableBike runs after the unstable clip's length,
				// so contacts during one wobble count once. hitOnce is cleared here and has to be
				// set again by tallguyControls.
				if (tallguyControls.hitOnce && countonce)
				{

					count ++;

					op.unstability = true;
					
					itself.animation.Play(unstable.name, PlayMode.StopAll);

					Invoke("unstableBike", unstable.length);	

					tallguyControls.hitOnce = false;

					countonce = false;
				}
	

			}		

					// The texture is reapplied on every attack contact, even while crashed. A
					// count above 3 keeps the last texture.
					if (count == 1)
			       			{
							healthBar.transform.renderer.material.mainTexture = Resources.Load("New-9") as 
								     Texture;		

						
						       	 
			       			}
					else if (count == 2)
			       			{
							healthBar.transform.renderer.material.mainTexture = Resources.Load("New-1") as 
								     Texture;		
						
						      
			       			}
					else if (count == 3)
			       			{
							healthBar.transform.renderer.material.mainTexture = Resources.Load("0") as 
								     Texture;		
						
						       
			       			}
					// The shadow is scheduled once, with the crash, as later hits find playOnce
					// false.
					if (count >= 3)
			       				{
						if (playOnce)
						{
							Invoke("shadowsOn", 1.0f);
							Invoke("shadowsOff", 4.2f);
							if (PlayerPrefs.GetInt("SoundOff") == 0)
							{
							audio.PlayOneShot(crashSound);
							}

							op.crashed = true;

							itself.animation.Play(survive.name, PlayMode.StopAll);
					
								
						
							Invoke("settingcrash", 1.5f );
							
							Invoke("attackedOn", survive.length);

							playOnce = false;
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

	/// <summary>
	/// Invoked after the survive clip: it zeroes count, clears crashed, hides the shadow, returns
	/// to the race clip and shows full health again.
	/// </summary>
	private void attackedOn()
	{
		countonce = true;

		count	= 0;

		shadow.gameObject.SetActive(false);	

	       opponentControl op = transform.GetComponent<opponentControl>();	

		op.crashed = false;
							       
	            playOnce = true;	

	            itself.animation.Play(race.name, PlayMode.StopAll);

		healthBar.transform.renderer.material.mainTexture = Resources.Load("New-13") as 
								     Texture;		
	}

	
}
