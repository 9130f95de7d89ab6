/*
 * Counts player attack hits on an opponent bike and drives its reaction through opponentControls
 * on the same object. Each qualifying hit plays the unstable clip and swaps the health bar
 * texture, and the third hit starts a crash sequence timed with Invoke. countonce admits one hit
 * per unstable clip and is reopened by unstableBike; playOnce admits one crash sequence and is
 * reopened by attacked, which also clears count.
 */
using UnityEngine;

public class attackedScript : MonoBehaviour {

	public AnimationClip survive;
	public AnimationClip unstable;

	public Transform healthBar;
	public Transform shadow;


	public AnimationClip race;
	public Transform leftTarget;
	public Transform rightTarget;

	private bool playOnce;
	public Transform itself;
	public int count;
	// Use this for initialization
	void Start () {
		count = 0;
		playOnce = true;
		countonce = true;
		// count was just zeroed, so the starting health bar texture is always loaded here;
		// attacked loads the same one on reset.
		if(count == 0)
		{
			healthBar.transform.renderer.material.mainTexture = Resources.Load("New-13") as Texture;
		}
	}
	public Transform Player;

	public AudioClip crashSound;

	// Update is called once per frame
	void Update () {
		
	}

	private bool countonce;
	void OnCollisionEnter(Collision col)
	{

		opponentControls op = transform.GetComponent<opponentControls>();
	

		// A hit counts only if the colliding object is tagged PlayerAttack and the player's
		// PlayerControl reports isAttacking at that moment.
		if (col.gameObject.tag.Equals ("PlayerAttack") && Player.GetComponent<PlayerControl>().isAttacking) {
			if(transform.animation.IsPlaying("punch"))
			{
				transform.GetComponent<opponentControls>().punchOn();
	
			}
			if(transform.animation.IsPlaying("attack"))
			{
				transform.GetComponent<opponentControls>().attackOn();
	
			}

			// Skipped while the opponent is crashed or while an earlier unstable clip is still
			// running, so each hit counts once.
			if(!op.crashed && countonce)
			{
				op.unstability = true;
				itself.animation.Play(unstable.name,PlayMode.StopAll);
				Invoke("unstableBike",unstable.length);		
				count ++;
				countonce = false;
			}
			if(count == 1)
			{
				healthBar.transform.renderer.material.mainTexture = Resources.Load("New-9") as Texture;
			}			
			else if(count == 2)
			{
				healthBar.transform.renderer.material.mainTexture = Resources.Load("New-1") as Texture;
			}
			else if(count == 3)
			{
				healthBar.transform.renderer.material.mainTexture = Resources.Load("0") as Texture;
			}
			// Crash timeline from this hit: shadow on at 1 s, bikeCrashed set and targets moved at
			// 1.5 s, shadow off at 4.2 s, full reset after survive.length.
			if(count >= 3 && playOnce)
			{
				op.crashed = true;
				Invoke("shadowsOn",1f);
				Invoke("shadowsOff",4.2f);
				itself.animation.Play(survive.name,PlayMode.StopAll);	
				Invoke("settingcrash",1.5f);
				// GetInt returns 0 for a missing key, so the crash sound plays unless SoundOff
				// holds a nonzero value.
				if(PlayerPrefs.GetInt("SoundOff") == 0)
				{
					audio.PlayOneShot(crashSound);
				}
				Invoke ("attacked", survive.length);
				playOnce = false;
			}
			
		}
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
		transform.GetComponent<opponentControls>().bikeCrashed = true;
		leftTarget.position = new Vector3(leftTarget.position.x,leftTarget.position.y,Player.position.z+0.009f);
		rightTarget.position = new Vector3(rightTarget.position.x,rightTarget.position.y,Player.position.z+0.011f);
	}
	void unstableBike()
	{
		transform.GetComponent<opponentControls>().unstability = false;
		countonce = true;
	}
	void attacked()
	{
		count = 0;
		countonce = true;
		shadow.gameObject.SetActive(false);
		transform.GetComponent<opponentControls>().crashed= false;
		playOnce = true;
		itself.animation.Play(race.name,PlayMode.StopAll);	
		healthBar.transform.renderer.material.mainTexture = Resources.Load("New-13") as Texture;
	}

}
