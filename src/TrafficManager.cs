/*
 * Spawns traffic and obstacle prefabs ahead of the player at intervals that shrink as the run goes
 * on. Start maps the loaded scene name to a scene code, and Update uses that code each frame to
 * read the game mode and the player's crash flag. Once enough time has passed since the last
 * spawn, Update instantiates an entry of bike in a random lane. It then turns and retextures the
 * new object according to its name.
 */
using UnityEngine;

  public class TrafficManager : MonoBehaviour
  {

	public static bool gameStatus;

	private float LevelStartTime;	 
	public Camera mainCamera;

	public Transform Player;

	private int index;

	/// <summary>
	/// Each spawn uses Random.Range(0, xAxisLanes.Length), whose upper bound is exclusive, so any
	/// lane can be chosen.
	/// </summary>
	public float[] xAxisLanes;	
	
	public float yAxis = 1.2f;	

	private float LastNotedTime;
	
	public GameObject[] bike;

	public float range;
	
	private int level;

	private bool instantiate;

	private int showTutorial;

	private int xAxis;

	private int levelID;

	public Texture[] gangster;	
	public Texture[] gangsterBike;

	private string gameMode;

	private bool playerCrashed;

	private bool rotateGangster;
	
	void Start () 
	{		 
		level = PlayerPrefs.GetInt("KnockOutLevel");
		instantiate = true;		

		
		LevelStartTime	 	=  0f;
		LastNotedTime	 	=  0f;
		
		range				=  0f;

		gameStatus = true;

		playerCrashed = false;

		showTutorial = PlayerPrefs.GetInt("show");

		if (Application.loadedLevelName.Equals("endlessMode"))
		{
			levelID = 0;
			gameMode = endlessmodeGraphics.gameMode;
		}

		else if (Application.loadedLevelName.Equals("heavybikeGame"))
		{
			levelID = 1;
			gameMode = endlessmodeGraphics.gameMode; 
		}

		else if (Application.loadedLevelName.Equals("heavyBikeEnvoirment"))
		{
			levelID = 2;
			gameMode = graphicsStyle.gameMode;
		}	
		
		else if (Application.loadedLevelName.Equals("sceneNewEnv"))
		{
			levelID = 3;
			gameMode = graphicsStyle.gameMode;
		}

	}	
	
	
	void Update () 
	{


		if (levelID == 0)
		{
			gameMode = endlessmodeGraphics.gameMode;
			playerCrashed = Player.GetComponent<endlessmodeControl>().crash; 
		}
		else if (levelID == 1)
		{
			gameMode = endlessmodeGraphics.gameMode; 
			playerCrashed = Player.GetComponent<endlessTallguyControl>().crash; 
		}
		else if (levelID == 2)
		{
			gameMode = graphicsStyle.gameMode; 
			playerCrashed = Player.GetComponent<tallguyControls>().crash; 
		}
		else if (levelID == 3)
		{
			gameMode = graphicsStyle.gameMode; 
			playerCrashed = Player.GetComponent<PlayerControl>().crash; 
		}
		// LevelStartTime is read from Time.timeSinceLevelLoad, not accumulated, and it only
		// updates while the run is active, unpaused and uncrashed.
		if (gameStatus && handleArrow.start && gameMode.Equals("Idle") && !playerCrashed)
		{
			LevelStartTime = Time.timeSinceLevelLoad;
		
		// Spawning only happens when the saved "show" preference is 1.
		if (showTutorial == 1)
		{
			// For example, at 30 s elapsed range is 6, so the next spawn waits until
			// LevelStartTime - LastNotedTime reaches 6 s. Past 130 s the interval stays at 5.25 s.
			if(LevelStartTime < 8.0f)
	    			{
					range 			=  8.0f;												
				}

			else if(LevelStartTime < 24.0f && LevelStartTime >= 8.0f)
	    			{
					range 			=  7.0f;												
				}

			else if(LevelStartTime >= 24.0f && LevelStartTime < 60.0f)
	    			{
					range 			=  6.0f;												
				}
	    		else if(LevelStartTime >= 60.0f && LevelStartTime <= 100.0f)
	    			{
					range 			=  5.75f;												
				}
	    		else if(LevelStartTime > 100.0f && LevelStartTime <= 130.0f)
	    			{
					range 			=  5.5f;												
				}
	    		else if(LevelStartTime > 130.0f)
	    			{
					range 			=  5.25f;												
				}
		
				
				xAxis = Random.Range(0, xAxisLanes.Length);   		

	    			if (LevelStartTime - LastNotedTime >= range)              
	    			{					

					// With a farClipPlane of 1000, the object appears at the player's z + 400.
					Vector3 pos = new Vector3(xAxisLanes[xAxis], yAxis, Player.position.z + mainCamera.farClipPlane/2.5f);

					// The integer Random.Range excludes its maximum, so level 1 draws indices 0–3
					// and later levels draw 5–8. Any other level keeps the previous index.
					if (levelID == 2 || levelID == 3)
					{
						if (level == 1)
						{
							index = Random.Range(0, 4);
						}
						else if (level > 1)
						{
							index = Random.Range(5, 9);
						}

						// Nothing in this class sets instantiate back to true, so once a spawn
						// point reaches lapComplete, spawning stops for the rest of the scene.
						if (pos.z >= GameObject.Find("lapComplete").transform.position.z)
						{
							instantiate = false;
						}
					}

					if (instantiate)
					{					
						

						// Checkpoint 0 allows indices 0–3, 1 allows 5–8, 2 and 4 allow 10–11, 3
						// fixes 12, and 6 and up allow 10–12, so bike needs at least 13 entries.
						// From checkpoint 5 on, rotateGangster flips on every spawn, so walkers
						// alternate facing.
						if (levelID == 0 || levelID == 1)
						{
							if (trackEndless.checkPoints == 0)
							{
								index = Random.Range(0, 4);
							}

							else if (trackEndless.checkPoints == 1)
							{
								index = Random.Range(5, 9);
							}							

							else if (trackEndless.checkPoints == 2)
							{
								index = Random.Range(10, 12);
							}

							else if (trackEndless.checkPoints == 3)
							{
								index = 12;
							}

							else if (trackEndless.checkPoints == 4)
							{
								index = Random.Range(10, 12);
								rotateGangster = true;
							}

							else if (trackEndless.checkPoints == 5)
							{
								rotateGangster = !rotateGangster;
								index = 10;
							}

							else if (trackEndless.checkPoints >= 6)
							{
								index = Random.Range(10, 13);
								rotateGangster = !rotateGangster;
							}
						}

						GameObject b = (GameObject)Instantiate(bike[index], pos, Quaternion.identity); 

						if (b.name.Contains("Car"))
						{	
							b.transform.Rotate(0, 270, 0);
						}						
						else if (!b.name.Contains("barrel") && !b.name.Contains("Car") && !b.name.Contains("walking") && !b.name.Contains("gangster"))
						{	
							b.transform.Rotate(270, 0, 0);
						}


						LastNotedTime = Time.timeSinceLevelLoad;

						if (b.name.Contains("walking"))
						{
							if (rotateGangster)
							{
								b.transform.Rotate(0, 180, 0);
							}
							// g is 0–3, so gangster needs at least four textures. walkingStraight1
							// models name their body mesh differently, so a different child is
							// looked up.
							int g = Random.Range(0, 4);
							if (b.transform.root.name.Contains("walkingStraight1"))
							{
								b.transform.FindChild("biker_fat-022").transform.renderer.material.mainTexture = gangster[g];
							}
							else
							{
								b.transform.FindChild("biker_fat-01").transform.renderer.material.mainTexture = gangster[g];
							}

						}
						if (b.name.Contains("gangster"))
						{
							b.transform.Rotate(0, 90, 0);

							// Gangster bikes are pinned to x = 4 whatever lane was drawn, and the
							// same g keeps rider and bike textures paired.
							b.transform.position = new Vector3(4, b.transform.position.y, b.transform.position.z);

							int g = Random.Range(0, 4);

							b.transform.FindChild("walkingStraight/biker_fat-01").transform.renderer.material.mainTexture = gangster[g];
							b.transform.FindChild("bike_body").transform.renderer.material.mainTexture = gangsterBike[g];
						}

						
						

					}

		    		}
			}
		}
		}

	}
