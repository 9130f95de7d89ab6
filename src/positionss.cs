/*
 * Shows a race place: 1 plus the number of the five tracked transforms whose z is ahead of this
 * one, so three ahead gives 4. The text rotation flips when the object is mirrored on x.
 */
using UnityEngine;

public class positionss : Common {

	public TextMesh positionNo;

	public Transform bike1;
	public Transform bike2;
	public Transform bike3;
	public Transform bike4;
	public Transform playerBike;
	public Transform itself;

	private Quaternion textRotation;
	// Use this for initialization
	void Start () {
		 textRotation = Quaternion.Euler(0f, 180f, 360f);
	}
	
	// Update is called once per frame
	void Update () {

		// Scales between -1.53 and 1.53 keep the previous rotation.
		if(transform.localScale.x <= -1.53f) {
			textRotation = Quaternion.Euler(0f, 0f, 0f);
		}
		if(transform.localScale.x >= 1.53f) {
			textRotation = Quaternion.Euler(0f, 180f, 0f);
		}

		positionNo.transform.localRotation = textRotation;
		// Looks up the rider object by name every frame. Once its PlayerControl reports the lap
		// complete, counting stops and the last place stays shown.
		if(!GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<PlayerControl>().lapCompletebool) {
			position = 1;
			
			if(bike1.transform.position.z > itself.transform.position.z) {
				position++;
			}
			if(bike2.transform.position.z > itself.transform.position.z) {
				position++;
			}
			if(bike3.transform.position.z > itself.transform.position.z) {
				position++;
			}
			if(bike4.transform.position.z > itself.transform.position.z) {
				position++;
			}
			if(playerBike.transform.position.z > itself.transform.position.z) {
				position++;
			}
		}
		
		positionNo.text = position.ToString();
		
		
		
	}
}
