using UnityEngine;

public class menuMove : MonoBehaviour {
public AnimationClip race;
public Transform wheelFL;
public Transform wheelRL;
	// Use this for initialization
	void Start () {
	
		transform.animation.Play(race.name,PlayMode.StopAll);
	}
	
	// Update is called once per frame
	void Update () {
	// Moves backward 20 units/s while both wheels spin 400 degrees/s about local Z.
	transform.Translate(Vector3.back*20*Time.deltaTime);
	wheelFL.Rotate(0,0,400*Time.deltaTime);
	wheelRL.Rotate(0,0,400*Time.deltaTime);
	}
}
