/*
 * Plays a showcase sequence for one bike: the race clip, then a stunt, then a looping racing clip,
 * each started by Invoke once the previous clip's length has passed. Update watches the static
 * menuBike2.count, sets the rider texture for values 1 to 4, and, while the static start flag is
 * true, mirrors the bike on x and schedules translate two seconds later.
 */
using UnityEngine;

public class bike2 : MonoBehaviour {

	public AnimationClip race;
	public AnimationClip stunt;
	public AnimationClip racing;
	Vector3 dir;
	/// <summary>
	/// Static, so every bike2 instance shares it; Start sets it true and the first matching Update
	/// branch clears it.
	/// </summary>
	public static bool start;
	public Transform bike2Appear;
	public AnimationClip stunt2;
	public AnimationClip stunt3;
	// Use this for initialization
	void Start () {
		start = true;
		transform.animation.Play(race.name,PlayMode.StopAll);
		// translate waits for the race clip plus 0.8 s; each translate flips x scale again,
		// undoing an Update flip when the stunt begins.
		Invoke("translate",race.length + 0.8f);

	}
	
	// Update is called once per frame
	void Update () {
		if(menuBike2.count ==1)
		{
			transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load("biker_t01") as Texture;
			if(start)
			{
				Vector3 scale = transform.localScale;
				scale.x *= -1;
				transform.localScale = scale;
				Invoke("translate",2);
				start = false;
			}

		}		
		if(menuBike2.count == 2)
		{
			transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load("biker_t06") as Texture;
			if(start)
			{

				Vector3 scale = transform.localScale;
				scale.x *= -1;
				transform.localScale = scale;
				// The chosen stunt replaces the field, so later translate calls keep using it.
				stunt = stunt3;
				Invoke("translate",2);
				start = false;
			}
		}		
		
		if(menuBike2.count == 3)
		{
			transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load("biker_t04") as Texture;
			if(start)
			{

				Vector3 scale = transform.localScale;
				scale.x *= -1;
				transform.localScale = scale;
				stunt = stunt;
				Invoke("translate",2);
				start = false;
			}
		}
		if(menuBike2.count == 4)
		{
			transform.FindChild("biker-v3").transform.renderer.material.mainTexture = Resources.Load("biker_t09") as Texture;
			// count goes back to 0, so after this frame no branch matches until menuBike2 changes
			// it again.
			menuBike2.count = 0;
			if(start)
			{
				
				Vector3 scale = transform.localScale;
				scale.x *= -1;
				transform.localScale = scale;
				stunt = stunt2;
				Invoke("translate",2);
				start = false;
			}
	
		}

	}

	void translate()
	{	
		Vector3 scale = transform.localScale;
		scale.x *= -1;
		transform.localScale = scale;
		transform.animation.Play(stunt.name,PlayMode.StopAll);
		Invoke("raceOn",stunt.length);
	}

	void raceOn()
	{
		transform.animation.Play(racing.name,PlayMode.StopAll);
		transform.animation.wrapMode = WrapMode.Loop;
	}
}
