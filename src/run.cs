/*
 * Plays race1 every frame, stopping any other clip, and spins both wheels about local z at 1000
 * degrees per second. When xScale is set, Start mirrors the model once by negating its x scale.
 */
using UnityEngine;

public class run : MonoBehaviour {

	public Transform player;
	public AnimationClip race1;
	public bool xScale = false;

	public Transform wheelFL;
	public Transform wheelRL;
	// Use this for initialization
	void Start () {
		if(xScale) {
			Vector3 tempXScale = this.transform.localScale;
			tempXScale.x *= -1;
			this.transform.localScale = tempXScale;
		}
		transform.animation.Play(race1.name, PlayMode.StopAll);
	}

	// Update is called once per frame
	void Update () {
		transform.animation.Play(race1.name, PlayMode.StopAll);

		wheelFL.Rotate(0, 0, 1000 * Time.deltaTime);
		wheelRL.Rotate(0, 0, 1000 * Time.deltaTime);
	}
}
