/*
 * Reports trigger contacts on named child colliders to a Turngangster on the root, and ends the
 * player's run when a collision with a bikeParent hierarchy meets certain conditions. Start finds
 * the Player-tagged object and picks the death routine from its name. callOnce limits the death
 * call to once per instance.
 */
using UnityEngine;

public class triggerColliders : MonoBehaviour {

	private int levelID;
	private Transform player;
	private bool callOnce;

	void Start () {
		callOnce = true;
		// FindGameObjectWithTag returns null when no object has the "Player" tag, so reading
		// .transform then throws.
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		
		// If neither name test matches, levelID stays 0.
		if (player.name.Contains ("playerFatguy")) {
			levelID = 0;
		} else if (player.name.Contains ("Player")) {
			levelID = 1;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider col) {
		// Either a Player-tagged collider or anything under a bikeParent root sets the front or
		// back flag, chosen by this object's name.
		if (col.gameObject.tag.Equals("Player") || col.transform.root.name.Contains("bikeParent")) {
			if (transform.name.Contains ("frontTrigger")) {
				transform.root.GetComponent<Turngangster>().frontTrigger = true;
			} else if (transform.name.Contains ("backTrigger")) {
				transform.root.GetComponent<Turngangster>().backTrigger = true;
			}

		}
	}

	void OnCollisionEnter (Collision col) {

		// A gangsterBike kills on any bikeParent contact. Other parts kill only while the root
		// plays one of three attack animations.
		if (transform.name.Equals ("gangsterBike")) {
			if (col.transform.root.name.Contains ("bikeParent") && callOnce == true) {
				if (levelID == 0) {
					turnLevelcontrols.isdead = true;
					player.GetComponent<turnLevelcontrols> ().playerdeath ();
				} else if (levelID == 1) {
					heavyBikeTurnControls.isdead = true;
					player.GetComponent<heavyBikeTurnControls> ().playerDeath ();
				}

				callOnce = false;

				print ("gameover");
			}
		} else if (col.transform.root.name.Contains ("bikeParent")){
			if (transform.root.transform.animation.IsPlaying ("axe_attack") ||
			    transform.root.transform.animation.IsPlaying ("attack_kick") || transform.root.animation.IsPlaying("attack_hand")) {
				if (callOnce == true) {
					if (levelID == 0) {
						turnLevelcontrols.isdead = true;
						player.GetComponent<turnLevelcontrols> ().playerdeath ();
					} else if (levelID == 1) {
						heavyBikeTurnControls.isdead = true;
						player.GetComponent<heavyBikeTurnControls> ().playerDeath ();
					}
					
					callOnce = false;
				}
			}
		}
		
	}
}
