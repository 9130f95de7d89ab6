/*
 * Shows a race place that flips its text rotation when the object is mirrored on x. The place is 1
 * plus the number of the five tracked transforms whose z is ahead of this one, so two ahead gives
 * 3.
 */
using UnityEngine;

public class positioningText : Common {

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
		textRotation = Quaternion.Euler(270f, 180f, 0f);
	}
	
	// Update is called once per frame
	void Update () {
		// Scales between -1.53 and 1.53 trigger neither test, so the previous rotation stays.
		if(transform.localScale.x <= -1.53f) {
			textRotation = Quaternion.Euler(90f, 360f, 0f);
		}
		if(transform.localScale.x >= 1.53f) {
			textRotation = Quaternion.Euler(270f, 180f, 0f);
		}
		positionNo.transform.localRotation = textRotation;

		// Once the lap is complete the place is no longer recounted, and the last value stays
		// shown.
		if(!tallguyControls.lapCompletebool) {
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
