/*
 * Destroys this object when the game mode is "videoMode", when it sits 250 or more units behind
 * the player along z, or two seconds after an Update in the "heavybikeGame 1" level.
 */
using UnityEngine;

public class gangster_hide : MonoBehaviour {
	Transform player;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (endlessmodeGraphics.gameMode == "videoMode")
			Destroy (transform.gameObject);
		if ((transform.position.z - player.position.z) <= -250)
			Destroy (transform.gameObject);
				
		if (Application.loadedLevelName.Equals("heavybikeGame 1"))
			Invoke("destroyItself",2f);

	}

	void destroyItself()
	{
		Destroy(transform.gameObject);
	}
}
