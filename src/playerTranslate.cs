/*
 * Moves the player's bike forward every frame and steers it sideways in fixed steps. Start picks
 * the speeds, lean speed and starting health from the selected bike and the loaded scene, and
 * stores a scene code in levelID; Update and FixedUpdate both branch on that code. Update adds
 * forward travel while the race has started and the rider is neither crashed nor dead. FixedUpdate
 * reads the keyboard axis in the editor or the accelerometer on a device, moves the bike within a
 * band of x positions, and then eases the child model's roll toward a lean angle.
 */
using UnityEngine;

public class playerTranslate : MonoBehaviour {

	public Transform childplayer;
	public Transform player;

	private bool playerCrashed;
	public static bool gangsterHit;
	private bool start;

	/// <summary>
	/// Forward speed in units per second when not boosting. This field, boostSpeed and tiltSpeed
	/// all stay 0 for any bike number Start does not handle, so such a bike neither advances nor
	/// steers.
	/// </summary>
	private float normalSpeed;
	private float boostSpeed;
	private int levelID;
	private Vector3 dir;
	private int level;
	/// <summary>
	/// Holds the last steering input. On steps where steering is blocked it keeps its old value, so
	/// the roll keeps heading toward the last lean target.
	/// </summary>
	private float steer;
	private float rightRange;
	private float tiltSpeed;

	// Use this for initialization
	void Start () {
		gangsterHit = false;

		// Any other scene name leaves levelID at its default 0, so the endless-mode branches run.
		if(Application.loadedLevelName.Equals("endlessMode")) {
			levelID = 0;
		}
		else if(Application.loadedLevelName.Equals("sceneNewEnv")) {
			levelID = 1;
		}

		// Speeds come from groups of bikes (1: 60/100, 3 and 7: 70/110, 5, 6 and 8: 80/120). Each
		// bike then sets its own lean speed and health. That health is written to MAX_HEALTH,
		// INITIAL_HEALTH and the stamina counter of the classes that match levelID.
		if(bikeSelection.bikeCount == 1) {
			normalSpeed = 60f;
			boostSpeed = 100f;
			tiltSpeed = 10f;
			if(levelID == 0) {
				endlessmodeGraphics.MAX_HEALTH = 15f;
				endlessmodeGraphics.INITIAL_HEALTH = 15;
				endlessmodeControl.staminaBarCounter = 15;
			}
			else if(levelID == 1) {
				graphicsStyle.MAX_HEALTH = 15f;
				graphicsStyle.INITIAL_HEALTH = 15;
				PlayerControl.staminaBarCounter = 15;
			}
		}
		else if(bikeSelection.bikeCount == 3 || bikeSelection.bikeCount == 7) {
			normalSpeed = 70f;
			boostSpeed = 110f;
			if(levelID == 0) {
				if(bikeSelection.bikeCount == 3) {
					tiltSpeed = 10f;
					endlessmodeGraphics.MAX_HEALTH = 21f;
					endlessmodeGraphics.INITIAL_HEALTH = 21;
					endlessmodeControl.staminaBarCounter = 21;
				}
				else if(bikeSelection.bikeCount == 7) {
					tiltSpeed = 14f;
					endlessmodeGraphics.MAX_HEALTH = 18f;
					endlessmodeGraphics.INITIAL_HEALTH = 18;
					endlessmodeControl.staminaBarCounter = 18;
				}
			}
			else if(levelID == 1) {
				if(bikeSelection.bikeCount == 3) {
					tiltSpeed = 10f;
					graphicsStyle.MAX_HEALTH = 21f;
					graphicsStyle.INITIAL_HEALTH = 21;
					PlayerControl.staminaBarCounter = 21;
				}
				else if(bikeSelection.bikeCount == 7) {
					tiltSpeed = 14f;
					graphicsStyle.MAX_HEALTH = 18f;
					graphicsStyle.INITIAL_HEALTH = 18;
					PlayerControl.staminaBarCounter = 18;
				}
			}
		}
		else if(bikeSelection.bikeCount == 5 || bikeSelection.bikeCount == 6 || bikeSelection.bikeCount == 8) {
			normalSpeed = 80f;
			boostSpeed = 120f;
			if(levelID == 0) {
				if(bikeSelection.bikeCount == 5) {
					tiltSpeed = 12f;
					endlessmodeGraphics.MAX_HEALTH = 20f;
					endlessmodeGraphics.INITIAL_HEALTH = 20;
					endlessmodeControl.staminaBarCounter = 20;
				}
				else if(bikeSelection.bikeCount == 6) {
					tiltSpeed = 14f;
					endlessmodeGraphics.MAX_HEALTH = 18f;
					endlessmodeGraphics.INITIAL_HEALTH = 18;
					endlessmodeControl.staminaBarCounter = 18;
				}
				// This is a plain if, not an else if, but bike 8 cannot also be 5 or 6, so the
				// result is the same.
				if(bikeSelection.bikeCount == 8) {
					tiltSpeed = 11f;
					endlessmodeGraphics.MAX_HEALTH = 27f;
					endlessmodeGraphics.INITIAL_HEALTH = 27;
					endlessmodeControl.staminaBarCounter = 27;
				}
			}
			else if(levelID == 1) {
				if(bikeSelection.bikeCount == 5) {
					tiltSpeed = 12f;
					graphicsStyle.MAX_HEALTH = 20f;
					graphicsStyle.INITIAL_HEALTH = 20;
					PlayerControl.staminaBarCounter = 20;
				}
				else if(bikeSelection.bikeCount == 6) {
					tiltSpeed = 14f;
					graphicsStyle.MAX_HEALTH = 18f;
					graphicsStyle.INITIAL_HEALTH = 18;
					PlayerControl.staminaBarCounter = 18;
				}
				if(bikeSelection.bikeCount == 8) {
					tiltSpeed = 11f;
					graphicsStyle.MAX_HEALTH = 27f;
					graphicsStyle.INITIAL_HEALTH = 27;
					PlayerControl.staminaBarCounter = 27;
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Forward speed is scaled by the frame's deltaTime, so the distance per second does not
		// follow the frame rate.
		if(levelID == 0 && endlessmodeGraphics.gameMode == "Idle") {
			endlessmodeControl control = childplayer.GetComponent<endlessmodeControl>();
			if(endlessmodeControl.startGame && !endlessmodeControl.isdead && !control.crash && !endlessmodeControl.timeover && !control.boostbool) {
				player.Translate(Vector3.forward * normalSpeed * Time.deltaTime);
			}
			if(endlessmodeControl.startGame && !endlessmodeControl.isdead && !control.crash && !endlessmodeControl.timeover && control.boostbool) {
				player.Translate(Vector3.forward * boostSpeed * Time.deltaTime);
			}
		}

		// In this scene only the non-boost case moves the bike. While boostbool is set, this
		// script adds no forward motion.
		if(levelID == 1 && graphicsStyle.gameMode == "Idle" && PlayerControl.startGame && !PlayerControl.isdead
		   && !childplayer.GetComponent<PlayerControl>().crash && !childplayer.GetComponent<PlayerControl>().boostbool) {
			player.Translate(Vector3.forward * normalSpeed * Time.deltaTime);
		}
	}

	void FixedUpdate () {
		if(levelID == 1) {
			PlayerControl control = childplayer.GetComponent<PlayerControl>();
			if(handleArrow.start && !PlayerControl.isdead && !control.crash && !control.lapCompletebool) {
				if(Application.isEditor) {
					steer = Input.GetAxis("Horizontal");
					dir = Vector3.zero;
					dir.x = Input.GetAxis("Horizontal");
					// Only x is set, so sqrMagnitude exceeds 1 only when |x| > 1, and Normalize
					// then trims it to ±1. For example, an x of 1.4 becomes 1.
					if(dir.sqrMagnitude > 1f) {
						dir.Normalize();
					}
					// For example, a dir.x of 0.5 with smoothDeltaTime 0.02 and tiltSpeed 10 moves
					// the bike 0.1 units sideways in one step.
					dir *= Time.smoothDeltaTime;

					// Inside the band the bike may move either way. At or below 0.3 only rightward
					// (positive x) input is applied, and at or above 5.5 only leftward input, so
					// at an edge input can only move it back inward. The first test reads the
					// child's x for the lower bound.
					if(player.position.x < 5.5f && childplayer.position.x > 0.3f) {
						player.Translate(dir * tiltSpeed);
					}
					else if(player.position.x <= 0.3f) {
						if(dir.x > 0f) {
							player.Translate(dir * tiltSpeed);
						}
					}
					else if(player.position.x >= 5.5f && dir.x < 0f) {
						player.Translate(dir * tiltSpeed);
					}
				}
				else {
					steer = Input.acceleration.x;
					dir = Vector3.zero;
					dir.x = Input.acceleration.x;
					if(dir.sqrMagnitude > 1f) {
						dir.Normalize();
					}
					dir *= Time.smoothDeltaTime;

					// As in the editor path, at most one of these applies in a step.
					if(player.position.x < 5.5f && childplayer.position.x > 0.3f) {
						player.Translate(dir * tiltSpeed);
					}
					else if(player.position.x <= 0.3f && dir.x > 0f) {
						player.Translate(dir * tiltSpeed);
					}
					else if(player.position.x >= 5.5f && dir.x < 0f) {
						player.Translate(dir * tiltSpeed);
					}
				}
			}
		}
		else if(levelID == 0 && handleArrow.start && !endlessmodeControl.isdead
		        && !childplayer.GetComponent<endlessmodeControl>().crash && endlessmodeControl.startGame) {
			// Endless mode uses the same steering, but it also needs startGame and has no
			// lap-complete check.
			if(Application.isEditor) {
				steer = Input.GetAxis("Horizontal");
				dir = Vector3.zero;
				dir.x = Input.GetAxis("Horizontal");
				if(dir.sqrMagnitude > 1f) {
					dir.Normalize();
				}
				dir *= Time.smoothDeltaTime;

				if(player.position.x < 5.5f && childplayer.position.x > 0.3f) {
					player.Translate(dir * tiltSpeed);
				}
				else if(player.position.x <= 0.3f) {
					if(dir.x > 0f) {
						player.Translate(dir * tiltSpeed);
					}
				}
				else if(player.position.x >= 5.5f && dir.x < 0f) {
					player.Translate(dir * tiltSpeed);
				}
			}
			else {
				steer = Input.acceleration.x;
				dir = Vector3.zero;
				dir.x = Input.acceleration.x;
				if(dir.sqrMagnitude > 1f) {
					dir.Normalize();
				}
				dir *= Time.smoothDeltaTime;

				if(player.position.x < 5.5f && childplayer.position.x > 0.3f) {
					player.Translate(dir * tiltSpeed);
				}
				else if(player.position.x <= 0.3f && dir.x > 0f) {
					player.Translate(dir * tiltSpeed);
				}
				else if(player.position.x >= 5.5f && dir.x < 0f) {
					player.Translate(dir * tiltSpeed);
				}
			}
		}

		// When steer is beyond ±0.07, the roll eases toward 6 or 354 degrees; LerpAngle treats 354
		// as -6. Otherwise it eases back to about 0 at rate 6 instead of 4. With a 0.02 s step, a
		// rate of 4 closes 8% of the remaining gap per step.
		Vector3 angles = childplayer.localEulerAngles;
		if(steer > 0.07f) {
			childplayer.localEulerAngles = new Vector3(angles.x, angles.y, Mathf.LerpAngle(angles.z, 6f, 4f * Time.deltaTime));
		}
		else if(steer < -0.07f) {
			childplayer.localEulerAngles = new Vector3(angles.x, angles.y, Mathf.LerpAngle(angles.z, 354f, 4f * Time.deltaTime));
		}
		else {
			childplayer.localEulerAngles = new Vector3(angles.x, angles.y, Mathf.LerpAngle(angles.z, 0.006252823f, Time.deltaTime * 6f));
		}
	}
}
