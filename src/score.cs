/*
 * Scores the player's attacks on opponents in two heavy-bike scenes. On a qualifying hit while the
 * rider is attacking, OnCollisionEnter plays a kick or punch sound, adds 100 and spawns a "+100"
 * popup. It then finds the opponent and schedules a read of its crash flag 0.75 s later. When that
 * read reports a crash, Update adds a one-time 200 bonus with its own popup.
 */
using UnityEngine;

public class score : MonoBehaviour {

	public Transform scorePopup;
	public Transform player;
	public AnimationClip kick;
	public AnimationClip punch;
	
	public AudioClip kicksound;
	public AudioClip punchsound;
	
	
	private bool oppoCrashed = false;
	private  GameObject oppo;
	
	/// <summary>
	/// This flag is static, so all score components share it. Update clears it on the first
	/// reported crash, and only a Start sets it true again.
	/// </summary>
	public static bool opponentCrashedonce;
	private string scoring;
	
	// Use this for initialization
	void Start () {
		opponentCrashedonce = true;
	}
	// Update is called once per frame
	void Update () {
		
		


		if(oppoCrashed) {
			// The bonus also needs the control's scoreOnce, which this class clears and never
			// sets.
			if(opponentCrashedonce) {
				if(Application.loadedLevelName.Equals("heavyBikeEnvoirment")) {
					if( tallguyControls.scoreOnce) {
						tallguyControls.score += 200;
						
						scorePopup.GetComponent<TextMesh>().text = "+200";
						scorePopup.GetComponent<TextMesh>().color = new Color(253f, 246f, 0f, 255f);
						
						Instantiate(scorePopup, (player.transform.position + (new Vector3 (0, 2f, 4f) )), Quaternion.identity);
						tallguyControls.scoreOnce = false;
					}
				}
				else if(Application.loadedLevelName.Equals("heavybikeGame") && endlessTallguyControl.scoreOnce) {
					endlessTallguyControl.score += 200;
					
					scorePopup.GetComponent<TextMesh>().text = "+200";
					scorePopup.GetComponent<TextMesh>().color = new Color(253f, 246f, 0f, 255f);
					
					Instantiate(scorePopup, (player.transform.position + (new Vector3 (0, 2f, 4f) )), Quaternion.identity);
					endlessTallguyControl.scoreOnce = false;
				}
				// This is cleared even when neither scene branch matched, so a crash in any other
				// scene also uses up the bonus.
				opponentCrashedonce = false;
			}
			oppoCrashed = false;
		}
	}
	
	void crashed() {
		oppoCrashed = oppo.GetComponent<opponentControl>().crashed;
	}
	/// <summary>
	/// Both names read the same controls component. Any other name leaves oppoCrashed unchanged.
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
		// Contains is case-sensitive, so "heavybikeGame" (lower-case b) does not match here and
		// falls to the else branch.
		if(Application.loadedLevelName.Contains("heavyBike")) {
			
			if(col.collider.tag.Contains("attack") || col.collider.tag.Contains("OpponentBody") || col.gameObject.tag.Equals("Opponent")
			   || col.gameObject.name.Contains("opponent")) {
				
				
				if(player.GetComponent<tallguyControls>().isAttacking) {
					
					
					// This flag limits the sound, the +100 and the popup to one hit until
					// something sets it true again. The opponent lookup below still runs on every
					// qualifying hit.
					if(tallguyControls.playAnimationOnce) {
						
						if(player.animation.IsPlaying(kick.name)) {
							player.audio.PlayOneShot(kicksound);
						}else if(player.animation.IsPlaying(punch.name)) {
							player.audio.PlayOneShot(punchsound);
						}
						
						tallguyControls.score += 100;
						
						
						scorePopup.GetComponent<TextMesh>().text = "+100";
						scorePopup.GetComponent<TextMesh>().color = new Color(253f, 246f, 0f, 255f);
						
						
						
						
						
						
						Instantiate(scorePopup, (player.transform.position + (new Vector3 (0, 2f, 6f) )), Quaternion.identity);
						tallguyControls.playAnimationOnce = false;
					}
					
					
					
					
					// Only the last assignment counts. The opponent is child index 1 of the hit
					// object's root, so that root needs at least two children.
					oppo = col.gameObject;
					oppo = col.transform.root.gameObject;
					oppo = oppo.transform.GetChild(1).gameObject;
					
					
					// The crash flag is read 0.75 s after the hit, not at the moment of contact.
					Invoke("crashed", 0.75f);
				}// if isAttacking
			}
			
		}
		else if(Application.loadedLevelName.Equals("heavybikeGame")) {
			
			if(col.collider.tag.Contains("attack") || col.collider.tag.Contains("OpponentBody") || col.gameObject.tag.Equals("Opponent")
			   || col.gameObject.name.Contains("opponent")) {
				
				
				if(player.GetComponent<endlessTallguyControl>().isAttacking) {
					
					
					if(endlessTallguyControl.playAnimationOnce) {
						
						if(player.animation.IsPlaying(kick.name)) {
							player.audio.PlayOneShot(kicksound);
						}else if(player.animation.IsPlaying(punch.name)) {
							player.audio.PlayOneShot(punchsound);
						}
						
						endlessTallguyControl.score += 100;
						
						
						scorePopup.GetComponent<TextMesh>().text = "+100";
						scorePopup.GetComponent<TextMesh>().color = new Color(253f, 246f, 0f, 255f);
						
						
						
						
						
						
						Instantiate(scorePopup, (player.transform.position + (new Vector3 (0, 2f, 6f) )), Quaternion.identity);
						endlessTallguyControl.playAnimationOnce = false;
					}
					
					
					
					
					oppo = col.gameObject;
					oppo = col.transform.root.gameObject;
					oppo = oppo.transform.GetChild(1).gameObject;
					
					
					// The endless check reads a crash flag from either of two opponents,
					// chosen by name; any other name leaves the flag false.
					Invoke("crashed1", 0.75f);
				}// if isAttacking
			}
			
		}
	}
}
