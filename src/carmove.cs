/*
 * Drives a traffic car whose speed depends on the chosen bike. Start sets normalSpeed and
 * tiltSpeed from bikeSelection.bikeCount. Each frame, Update reads the checkpoint counter and game
 * mode for the loaded scene and then, unless the game is paused or over, removes or shifts the
 * car. Hitting an object tagged "hurdles" also destroys it.
 */
using UnityEngine;

public class carmove : MonoBehaviour {

	private bool movingLeft;
	private bool movingRight;
	public Transform player;
	private int counter;
	private string gameMode;
	private float normalSpeed;
	private float tiltSpeed;

	// Use this for initialization
	void Start () 
	{
		gameMode = "start";
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		// Range yields 0, 1 or 2, so 1 sets movingLeft while 0 and 2 set movingRight.
		var random = Random.Range(0,3);
		
		if (random == 1 || random == 3) 
		{
			movingLeft = true;
			movingRight = false; 	
		}
		else if (random == 0 || random == 2)
		{
			movingRight = true;
			movingLeft = false; 	
		}
		// A bikeCount outside 1 to 10 matches no branch and leaves both speeds at 0.
		if (bikeSelection.bikeCount == 2 || bikeSelection.bikeCount == 1) 
		{
			normalSpeed = 0.6f;
			tiltSpeed = 0.05f;
		} 
		else if (bikeSelection.bikeCount == 4 || bikeSelection.bikeCount == 3 || bikeSelection.bikeCount == 7) 
		{
			normalSpeed = 0.7f;
			tiltSpeed = 0.05f;
		} 
		else if (bikeSelection.bikeCount == 5 || bikeSelection.bikeCount == 6 || bikeSelection.bikeCount == 8) 
		{
			normalSpeed = 0.7f;
			tiltSpeed = 0.07f;
		} 
		else if (bikeSelection.bikeCount == 9) 
		{
			normalSpeed = 1f;
			tiltSpeed = 0.07f;
		} 
		else if (bikeSelection.bikeCount == 10) 
		{
			normalSpeed = 1.2f;
			tiltSpeed = 0.08f;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		var speedOfcars = 20f;
		
		// Progress and game state come from a different source per level. In any other level, gameMode
		// stays "start" and counter stays 0, so the car never moves.
		if (Application.loadedLevelName.Equals ("endlessMode") || Application.loadedLevelName.Equals ("heavybikeGame")) 
		{
			counter = trackEndless.checkPoints;
			gameMode = endlessmodeGraphics.gameMode;
		}
		
		else if (Application.loadedLevelName.Equals ("sceneNewEnv") ||  Application.loadedLevelName.Equals ("heavyBikeEnvoirment"))
		{
			
			counter = PlayerPrefs.GetInt ("KnockOutLevel");
			if (Application.loadedLevelName.Equals ("sceneNewEnv")) 
			{
				gameMode = graphicsStyle.gameMode;
			} 
			
			else if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) 
			{
				gameMode = graphicsStyle.gameMode;
			}
		}
		
		if (!(gameMode.Equals ("Pause") || gameMode.Equals ("GameOver"))) 
		{
			if(!(Application.loadedLevelName.Equals("heavyBikeEnvoirment") || Application.loadedLevelName.Equals("sceneNewEnv")))
			{
				// Outside the knockout scenes the car is removed once counter reaches 3, or at 2
				// when it is at least 100 units ahead of the player on z.
				if (counter >= 3 || (counter == 2 && (transform.position.z - player.position.z >= 100f)))
				{
					Destroy (transform.gameObject);
					
				} 
				
			}
			// counter is an int, so this moves the car only when counter is exactly 1, by
			// normalSpeed along its local x each frame, so its speed follows the frame rate.
			if (counter >= 1 && counter < 2)
			{
				transform.Translate(Vector3.right*normalSpeed);
			}
			
			
		}
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		if (collision.gameObject.tag == "hurdles") 
		{
			Destroy(gameObject);
		}
	}
}
