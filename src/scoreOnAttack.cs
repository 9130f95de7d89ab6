/*
 * Scores the player's attacks in scenes whose name contains "scene" or "endlessMode", using
 * PlayerControl or endlessmodeControl. A hit while attacking, on any collider not named
 * "eventPoint", plays a kick or punch sound, adds 100 and spawns a popup. 0.75 s later it reads
 * the opponent's crash flag. Update turns a reported crash into a one-time 200 bonus.
 */
using UnityEngine;

public class scoreOnAttack : MonoBehaviour {
	
	public Transform player;
	public Transform scorePopup;
	public AnimationClip kick;
	public AnimationClip punch;
	
	public AudioClip kicksound;
	public AudioClip punchsound;
	
	
	private bool oppoCrashed = false;
	private  GameObject oppo;
	
	/// <summary>
	/// This flag is shared by all instances. Update clears it on the first reported crash,
	/// whichever scene branch ran, and only a Start sets it true again.
	/// </summary>
	public static bool opponentCrashedonce;
	
	// Use this for initialization
	void Start () {
		opponentCrashedonce = true;
	}
	// Update is called once per frame
	void Update () {
		
		if(oppoCrashed) {
			// "scene" is tested first, so a scene name containing both words takes this branch.
			if(opponentCrashedonce && Application.loadedLevelName.Contains("scene")) {
				if(PlayerControl.scoreOnce) {
					PlayerControl.score += 200;
					
					scorePopup.GetComponent<TextMesh>().text = "+200";
					scorePopup.GetComponent<TextMesh>().color = new Color(253f, 246f, 0f, 255f);
					
					
					
					
					
					
					Instantiate(scorePopup, (player.transform.position + (new Vector3 (0, 2f, 4f) )), Quaternion.identity);
					PlayerControl.scoreOnce = false;
				}
				
			}
			
			else if(opponentCrashedonce && Application.loadedLevelName.Contains("endlessMode")) {
				if( endlessmodeControl.scoreOnce) {
					endlessmodeControl.score += 200;
					
					scorePopup.GetComponent<TextMesh>().text = "+200";
					scorePopup.GetComponent<TextMesh>().color = new Color(253f, 246f, 0f, 255f);
					
					
					
					
					
					
					Instantiate(scorePopup, (player.transform.position + (new Vector3 (0, 2f, 4f) )), Quaternion.identity);
					endlessmodeControl.scoreOnce = false;
				}
				
			}
			
			opponentCrashedonce = false;
			
			oppoCrashed = false;
		}
	}
	
	void crashed() {
		oppoCrashed = oppo.GetComponent<opponentControls>().crashed;
	}
	
	/// <summary>
	/// Any name other than these two leaves oppoCrashed unchanged.
	/// </summary>
	void crashed1() {
		if(oppo.name.Equals("opponent")) {
			oppoCrashed = oppo.GetComponent<controls>().crashed;
		}
		else if(oppo.name.Equals("opponentTallguys")) {
			oppoCrashed = oppo.GetComponent<controls>().crashed;
		}
	}
	
	void OnCollisionEnter(Collision col) {
		
		if(Application.loadedLevelName.Contains("scene")) {
			
			if(col.collider.tag.Contains("attack") || col.collider.tag.Contains("OpponentBody") || col.gameObject.tag.Equals("Opponent")
			   || col.gameObject.name.Contains("opponent")) {
				
				
				if(!col.collider.name.Equals("eventPoint") && player.GetComponent<PlayerControl>().isAttacking) {
					
					
					// soundOnce gates only the sound, the score and the popup. The opponent lookup
					// and the delayed check still run on every qualifying hit.
					if(PlayerControl.soundOnce) {
						
						if(player.animation.IsPlaying(kick.name)) {
							player.audio.PlayOneShot(kicksound);
						}else if(player.animation.IsPlaying(punch.name)) {
							player.audio.PlayOneShot(punchsound);
						}
						
						PlayerControl.score += 100;
						
						
						scorePopup.GetComponent<TextMesh>().text = "+100";
						scorePopup.GetComponent<TextMesh>().color = new Color(253f, 246f, 0f, 255f);
						
						
						
						
						
						
						Instantiate(scorePopup, (player.transform.position + (new Vector3 (0, 2f, 6f) )), Quaternion.identity);
						PlayerControl.soundOnce = false;
					}
					
					
					
					
					// Only the final assignment counts. The opponent is child index 1 of the hit
					// object's root.
					oppo = col.gameObject;
					oppo = col.transform.root.gameObject;
					oppo = oppo.transform.GetChild(1).gameObject;
					
					
					Invoke("crashed", 0.75f);
				}
			}
			
		}
		else if(Application.loadedLevelName.Contains("endlessMode")) {
			
			if(col.collider.tag.Contains("attack") || col.collider.tag.Contains("OpponentBody") || col.gameObject.tag.Equals("Opponent")
			   || col.gameObject.name.Contains("opponent")) {
				
				
				// Here soundOnce is part of the entry test. When it is false, no opponent is
				// looked up and no crash check is scheduled.
				if(!col.collider.name.Equals("eventPoint") && player.GetComponent<endlessmodeControl>().isAttacking && endlessmodeControl.soundOnce) {
					
					if(player.animation.IsPlaying(kick.name)) {
						player.audio.PlayOneShot(kicksound);
					}else if(player.animation.IsPlaying(punch.name)) {
						player.audio.PlayOneShot(punchsound);
					}
					
					endlessmodeControl.score += 100;
					
					
					scorePopup.GetComponent<TextMesh>().text = "+100";
					scorePopup.GetComponent<TextMesh>().color = new Color(253f, 246f, 0f, 255f);
					
					
					
					
					
					
					Instantiate(scorePopup, (player.transform.position + (new Vector3 (0, 2f, 6f) )), Quaternion.identity);
					endlessmodeControl.soundOnce = false;
					
					
					
					
					oppo = col.gameObject;
					oppo = col.transform.root.gameObject;
					oppo = oppo.transform.GetChild(1).gameObject;
					
					
					Invoke("crashed1", 0.75f);
				}
			}
			
		}
	}
}
