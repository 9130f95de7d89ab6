/*
 * Moves a bike forward, spins its wheels and steers it sideways by tilt in two scenes, and runs a
 * scripted tilt tutorial in one of them. Start reads the saved level and tutorial flag from
 * PlayerPrefs, picks speeds from the static bike selection, writes matching health and stamina
 * into static fields of other scripts, and sets levelID from the scene name. Update pushes the
 * player along local -X while the static game-state flags allow it and, in the tutorial, slides
 * this object left or right by tutorial step. FixedUpdate reads steering input and either
 * translates sideways within x limits or, in the tutorial, advances tutorialScript state. The
 * fields tilt, tutorialtilt and setOnce are shared by Update, FixedUpdate and endTutorial.
 */
using UnityEngine;

public class translate : MonoBehaviour {

	/// <summary>
	/// Steering vector rebuilt every FixedUpdate; only its y component is set before it is scaled
	/// by smoothDeltaTime.
	/// </summary>
	private Vector3 dir;
	/// <summary>
	/// Saved value of PlayerPrefs "KnockOutLevel"; only level 5 changes rightRange.
	/// </summary>
	private int level ;
	public Transform player;
	public Transform childplayer;
	public Transform wheelFL;
	public Transform wheelRL;
	/// <summary>
	/// Upper x bound on childplayer for steering in the levelID 1 path; the levelID 0 path uses a
	/// fixed 5.5 instead.
	/// </summary>
	private float rightRange;
	/// <summary>
	/// PlayerPrefs "show": 1 runs normal play, 0 runs the tutorial, and any other value leaves
	/// Update and FixedUpdate doing nothing.
	/// </summary>
	private int showTutorial;
	/// <summary>
	/// Tutorial step code; this script compares it with 7, 11, 12, 14, 16 and 36, and writes 0, 7
	/// and 14 itself.
	/// </summary>
	public int tilt;
	/// <summary>
	/// Stays 0 for scene names other than the two tested in Start.
	/// </summary>
	public int levelID;
	/// <summary>
	/// All three speeds stay 0 if bikeCount is not 2, 4, 9 or 10, so the bike neither moves forward
	/// nor steers.
	/// </summary>
	private float normalSpeed;
	private float boostSpeed;
	private float tiltSpeed;
	private bool tilting;
	/// <summary>
	/// Makes the startTilt and changeOnce signal to tutorialScript fire once per side: set when the
	/// child reaches the right edge, cleared when it gets back to the left.
	/// </summary>
	private bool setOnce;
	/// <summary>
	/// True while the tutorial expects a leftward slide in Update, false when it expects the
	/// rightward slide.
	/// </summary>
	private bool tutorialtilt;

	void Start () {

		level = PlayerPrefs.GetInt("KnockOutLevel");
		showTutorial = PlayerPrefs.GetInt("show");
		if (showTutorial == 0) {
			// The tutorial starts the player at x = 5.3, keeping its y and z.
			player.position = new Vector3 (5.3f, player.position.y, player.position.z);
		}

		// Level 5 widens the steering range to 7.4; all other levels use 5.5.
		if (level != 5){
			rightRange = 5.5f;
		} else if (level == 5) {
			rightRange = 7.4f;

		}

		tilt = 0;

		// Each bike count sets speeds and one health figure; for example bikeCount 4 gives 70
		// normal, 110 boost, 10 tilt and 21 for max health, initial health and stamina. The health
		// figures go into static fields, so they hold for every instance of those scripts.
		if (bikeSelection.bikeCount == 2) {
		
			normalSpeed = 60f;
			boostSpeed = 100f;
			tiltSpeed = 10f;
			
			// The scene name picks which static fields receive the health; other scenes get none.
			if (Application.loadedLevelName.Equals ("heavybikeGame")) {
				endlessmodeGraphics.MAX_HEALTH = 18f;
				endlessmodeGraphics.INITIAL_HEALTH = 18;
				endlessTallguyControl.staminaBarCounter = 18;
			} else if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
				graphicsStyle.MAX_HEALTH = 18f;
				graphicsStyle.INITIAL_HEALTH = 18;
				tallguyControls.staminaBarCounter = 18;
			}
			
		} else if (bikeSelection.bikeCount == 4) {
		
			normalSpeed = 70f;
			boostSpeed = 110f;
			tiltSpeed = 10f;
			
			
			if (Application.loadedLevelName.Equals ("heavybikeGame")) {
				endlessmodeGraphics.MAX_HEALTH = 21f;
				endlessmodeGraphics.INITIAL_HEALTH = 21;
				endlessTallguyControl.staminaBarCounter = 21;
			} else if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
				graphicsStyle.MAX_HEALTH = 21f;
				graphicsStyle.INITIAL_HEALTH = 21;
				tallguyControls.staminaBarCounter = 21;
			}
			
		} else if (bikeSelection.bikeCount == 9) {
		
			normalSpeed = 90f;
			boostSpeed = 130f;
			tiltSpeed = 14f;
			
			
			if (Application.loadedLevelName.Equals ("heavybikeGame")) {
				endlessmodeGraphics.MAX_HEALTH = 24f;
				endlessmodeGraphics.INITIAL_HEALTH = 24;
				endlessTallguyControl.staminaBarCounter = 24;
			} else if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
				graphicsStyle.MAX_HEALTH = 24f;
				graphicsStyle.INITIAL_HEALTH = 24;
				tallguyControls.staminaBarCounter = 24;
			}
			
		} else if (bikeSelection.bikeCount == 10) {
		
			normalSpeed = 100f;
			boostSpeed = 130f;
			tiltSpeed = 16f;


			if (Application.loadedLevelName.Equals ("heavybikeGame")) {
				endlessmodeGraphics.MAX_HEALTH = 30f;
				endlessmodeGraphics.INITIAL_HEALTH = 30;
				endlessTallguyControl.staminaBarCounter = 30;
			} else if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
				graphicsStyle.MAX_HEALTH = 30f;
				graphicsStyle.INITIAL_HEALTH = 30;
				tallguyControls.staminaBarCounter = 30;
			}
			
		}

		if (Application.loadedLevelName.Equals ("heavybikeGame")) {
			levelID = 0;
		} else if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
			levelID = 1;
		}

	}
	
	// Update is called once per frame
	void Update () {

		// Normal play moves forward only while the static gameMode is "Idle", the game has
		// started, the player is not dead and the child's control component reports no crash.
		if (showTutorial == 1) {
			if (levelID == 1) {
				if (graphicsStyle.gameMode == "Idle") {

					if (tallguyControls.startGame == true && tallguyControls.isdead == false 
					    && childplayer.GetComponent<tallguyControls> ().crash == false) {

						// Moves along local -X at normalSpeed units per second, scaled by the
						// frame's deltaTime. For example, 60 × 0.02 = 1.2 units in a 0.02 s
						// frame.
						player.Translate (Vector3.left * normalSpeed * Time.deltaTime);

					}
				}
			}

			// The endless scene adds the timeover check and picks boostSpeed when the child's
			// boostbool is true; the two conditions differ only in boostbool, so at most one
			// Translate runs per frame.
			if (levelID == 0) {

				if (endlessmodeGraphics.gameMode == "Idle") {

					if (endlessTallguyControl.startGame == true && endlessTallguyControl.isdead == false 
					                                              && childplayer.GetComponent<endlessTallguyControl> ().crash == false && endlessTallguyControl.timeover == false && childplayer.GetComponent<endlessTallguyControl>().boostbool == false) {

						player.Translate (Vector3.left * normalSpeed * Time.deltaTime);
						
					}

					if (endlessTallguyControl.startGame == true && endlessTallguyControl.isdead == false 
					    && childplayer.GetComponent<endlessTallguyControl> ().crash == false && endlessTallguyControl.timeover == false && childplayer.GetComponent<endlessTallguyControl>().boostbool == true) {

						player.Translate (Vector3.left * boostSpeed * Time.deltaTime);
						
					}
				}
			}
		} else if (showTutorial == 0) {
			// Tutorial movement only happens in heavybikeGame, and forward motion also needs
			// demoMode "play", which FixedUpdate sets.
			if (Application.loadedLevelName.Equals ("heavybikeGame")) {
			
				if (endlessmodeGraphics.gameMode == "Idle") {
					
					if (tutorialScript.demoMode == "play") {
						if (endlessTallguyControl.startGame == true && endlessTallguyControl.isdead == false 
						    && childplayer.GetComponent<endlessTallguyControl> ().crash == false && endlessTallguyControl.timeover == false && childplayer.GetComponent<endlessTallguyControl>().boostbool == false) {
							
							player.Translate (Vector3.left * normalSpeed * Time.deltaTime);
							
						}
						
						if (endlessTallguyControl.startGame == true && endlessTallguyControl.isdead == false 
						    && childplayer.GetComponent<endlessTallguyControl> ().crash == false && endlessTallguyControl.timeover == false && childplayer.GetComponent<endlessTallguyControl>().boostbool == true) {
							
							player.Translate (Vector3.left * boostSpeed * Time.deltaTime);
							
						}
					}

				}

				// With tutorialtilt set and tilt none of 36, 14, 16 or 7, this object slides left
				// 0.5 per frame until its x falls below 0.3; starting from x 3.0 that takes six
				// frames and ends at 0.0.
				if (tutorialtilt == true) {
					if (tilt != 36) {
						if (tilt != 14) {
							if (tilt != 16) {
								if (tilt != 7) {
									if (transform.position.x >= 0.3f) {
										transform.position -= new Vector3(0.5f, 0, 0); 
									}

									// Once the left edge is reached, tutorialScript is signalled a
									// single time, since setOnce is cleared here.
									if (transform.position.x <= 0.3f && setOnce == true) {
										tutorialScript.startTilt = false;
										tutorialScript.changeOnce = true;
										setOnce = false;
									}
								}
							}
						}
					}
				}

				// At tilt 36 the object slides right 0.5 per frame until x reaches 3. Then tilt
				// becomes 7, which stops this block and also keeps the left slide above from
				// running even though tutorialtilt is set.
				if (tutorialtilt == false) {
					if (tilt == 36) {
						if (transform.position.x <= 3f) {
							transform.position += new Vector3(0.5f, 0, 0); 
						} 

						if (transform.position.x >= 3f) {
							tilt = 7;
							Invoke ("endTutorial", 1.5f);
							tutorialtilt = true;
						}
					}
				}
			

			
			}
		}
	}

	/// <summary>
	/// Runs 1.5 s after the right slide ends; any demoMode other than "play" stops Update's forward
	/// motion, and tilt 14 keeps the left slide idle.
	/// </summary>
	void endTutorial () {
		tutorialScript.demoMode = "Pause";
		tilt = 14;
	}

	void FixedUpdate () {
		// In the tutorial, input mostly drives tutorialScript state; only the tilt 11 branch moves
		// this object.
		if (showTutorial == 0) {

			if (Application.loadedLevelName.Equals ("heavybikeGame")) {
				
				if (endlessTallguyControl.startGame == true 
				    && endlessTallguyControl.isdead == false 
				    && childplayer.transform.GetComponent<endlessTallguyControl> ().crash == false && endlessTallguyControl.timeover == false && endlessTallguyControl.levelClear == false) {
					
					// The editor reads the keyboard axis and a device reads accelerometer x.
					// Either value is negated into dir.y, clamped to length 1 and scaled by
					// smoothDeltaTime; for example, axis 1 at a smoothDeltaTime of 0.02 gives
					// dir.y = -0.02.
					if (Application.isEditor) {
						dir = Vector3.zero;
						dir.y = -Input.GetAxis ("Horizontal");
						if (dir.sqrMagnitude > 1.0f)
							dir.Normalize ();
						dir = dir * Time.smoothDeltaTime;

						// At tilt 12, past x 1, the demo pauses unless dir.y is positive.
						if (tilt == 12) { // not touching
							if (childplayer.position.x > 1.0f && dir.y >= 0f) {
								tutorialScript.demoMode = "pause";
							}
						}

						// The else-if chain runs only its first match, so the last tilt 12 branch
						// can only fire when the child's x is 0.3 or less, and the second tilt 11
						// branch only at x 5.35 or more.
						if (tilt == 12 && childplayer.position.x > 0.3f) { // touching earlier 
							if (dir.y > 0f) {
								tutorialScript.demoMode = "play";
								tutorialtilt = true;
							}
						} else if (tilt == 11 && childplayer.position.x < 5.35f) { // not touching
							if (dir.y < 0f) {
								transform.Translate (dir * 10);
							}
						} else if (tilt == 36 && childplayer.position.x < 5.35f) { // touching
							if (dir.y < 0f) {
								tutorialScript.demoMode = "play";
								tutorialtilt = false;
							}
						} else if (tilt == 11 && childplayer.position.x >= 5.3f) { // not touching
							// setOnce makes reaching the right edge signal tutorialScript only
							// once until the left edge clears it.
							if (setOnce == false) {
								tutorialScript.startTilt = true;
								tutorialScript.changeOnce = true;
								setOnce = true;
							}
						} else if (tilt == 12) { // turning earlier
							if (childplayer.position.x <= 1.0f) {
								if (setOnce == true) {
									tutorialScript.startTilt = false;
									tutorialScript.changeOnce = true;
									setOnce = false;
								}
							}
						}
					
					} else {
						dir = Vector3.zero;
						dir.y = -Input.acceleration.x;
						if (dir.sqrMagnitude > 1.0f)
							dir.Normalize ();
						dir = dir * Time.smoothDeltaTime;

						if (tilt == 12) { // not touching
							// The device uses small dead zones (±0.0015) in place of the editor's
							// zero tests, so sensor noise on a flat-held phone does not count as a
							// tilt.
							if (childplayer.position.x > 1.0f && dir.y >= -0.0015f) {
								tutorialScript.demoMode = "pause";
							}
						}
						
						if (tilt == 12 && childplayer.position.x > 0.3f) { // touching
							if (dir.y > 0.0015f) {
								tutorialScript.demoMode = "play";
								tutorialtilt = true;
							}
						} else if (tilt == 11 && childplayer.position.x < 5.35f) { // not touching
							if (dir.y < 0f) {
								transform.Translate (dir * 10);
							}
						} else if (tilt == 36 && childplayer.position.x < 5.35f) {
							if (dir.y < -0.0015f) {
								tutorialScript.demoMode = "play";
								tutorialtilt = false;
							}
						} else if (tilt == 11 && childplayer.position.x >= 5.3f) {
							if (setOnce == false) {
								tutorialScript.startTilt = true;
								tutorialScript.changeOnce = true;
								setOnce = true;
							}
						} else if (tilt == 12) { // turning earlier
							if (childplayer.position.x <= 1.0f) {
								if (setOnce == true) {
									tutorialScript.startTilt = false;
									tutorialScript.changeOnce = true;
									setOnce = false;
								}
							}
						}
					}
				}
			}

		} else if (showTutorial == 1) {
				if (levelID == 1) {
					if (tallguyControls.startGame == true && tallguyControls.isdead == false 
					    && childplayer.GetComponent<tallguyControls> ().crash == false && tallguyControls.lapCompletebool == false) {
						
						// Each wheel turns 700 degrees per second about local z; a 0.02 s step
						// gives 14 degrees.
						wheelFL.Rotate (new Vector3 (0, 0, 700) * Time.deltaTime);
						wheelRL.Rotate (new Vector3 (0, 0, 700) * Time.deltaTime);

						if (Application.isEditor) {
							dir = Vector3.zero;
							dir.y = -Input.GetAxis ("Horizontal");
							if (dir.sqrMagnitude > 1.0f)
								dir.Normalize ();
							dir = dir * Time.smoothDeltaTime;

							// Between 0.3 and rightRange, dir moves freely. At or past an edge,
							// only one sign of dir.y is let through. With tiltSpeed 10 and dir.y
							// 0.02, one step moves 0.2 units.
							if (childplayer.position.x < rightRange) {
									if (childplayer.position.x > 0.3f) {
										transform.Translate (dir * tiltSpeed);
								    } 
							}

							if (childplayer.position.x >= rightRange && dir.y > 0f) {
									transform.Translate (dir * tiltSpeed);
							}

							if (childplayer.position.x <= 0.3f && dir.y < 0f) {
								transform.Translate (dir * tiltSpeed);
							} 
						
					} else {
						dir = Vector3.zero;
						dir.y = -Input.acceleration.x;
						if (dir.sqrMagnitude > 1.0f)
							dir.Normalize ();
						dir = dir *  Time.smoothDeltaTime;
						
						if (childplayer.position.x < rightRange) {
							if (childplayer.position.x > 0.3f) {
								transform.Translate (dir*tiltSpeed);
							} 
						} 
						
						if (childplayer.position.x >= rightRange && dir.y > 0f) {
							transform.Translate (dir*tiltSpeed);
						} 
						
						if (childplayer.position.x <= 0.3f && dir.y < 0f) {
							transform.Translate (dir*tiltSpeed);
						} 
					}
			
				}
			}

			// The endless scene uses the same steering with a fixed upper bound of 5.5 and no lap
			// check.
			if (levelID == 0) {
				if (endlessTallguyControl.startGame == true && endlessTallguyControl.isdead == false 
				    && childplayer.transform.GetComponent<endlessTallguyControl> ().crash == false && endlessTallguyControl.timeover == false) {
					
					wheelFL.Rotate (new Vector3 (0, 0, 700) * Time.deltaTime);
					wheelRL.Rotate (new Vector3 (0, 0, 700) * Time.deltaTime);

				if (Application.isEditor) {
					dir = Vector3.zero;
					dir.y = -Input.GetAxis ("Horizontal");
					if (dir.sqrMagnitude > 1.0f)
						dir.Normalize ();
					dir = dir * Time.smoothDeltaTime;

					if (childplayer.position.x < 5.5f) {
							if (childplayer.position.x > 0.3f) {
								transform.Translate (dir * tiltSpeed);
							} 
					}
							
					if (childplayer.position.x >= 5.5f && dir.y > 0f) {
								transform.Translate (dir * tiltSpeed);
						}
							
					if (childplayer.position.x <= 0.3f && dir.y < 0f) {
								transform.Translate (dir * tiltSpeed);
					} 
				} else {
						dir = Vector3.zero;
						dir.y = -Input.acceleration.x;
						if (dir.sqrMagnitude > 1.0f)
							dir.Normalize ();
						dir = dir *  Time.smoothDeltaTime;
						
						if (childplayer.position.x < 5.5f) {
							if (childplayer.position.x > 0.3f) {
								transform.Translate (dir*tiltSpeed);
							} 
						} 
						
						if (childplayer.position.x >= 5.5f && dir.y > 0f) {
							transform.Translate (dir*tiltSpeed);

						} 
						
						if (childplayer.position.x <= 0.3f && dir.y < 0f) {
							transform.Translate (dir*tiltSpeed);

						} 
					}
				}
			
			}
		}
	}
}
