/*
 * Moves an opponent forward along its local forward axis each frame while the game mode is "Idle"
 * and the race has started. Start picks a speed pair from the selected bike and reads the knockout
 * level from PlayerPrefs. Update then branches on whether this object is "opponent1", on the
 * opponent's own flags from its child's opponentControls, and on whether the player has crashed or
 * died.
 */
using UnityEngine;

public class knockoutopponentTranslate : MonoBehaviour {
public Transform childplayer;
public Transform player;
bool isOpponent1;

opponentControls script;

bool knockoutenter;
int level;
float normalSpeed;
float crashedSpeed;
	// Use this for initialization
	void Start () {

		// Read from the "KnockOutLevel" pref, which the level selection screen sets to 1 when it
		// launches a knockout scene.
		level=PlayerPrefs.GetInt("KnockOutLevel");
	
		script=childplayer.GetComponent<opponentControls>();
		if(transform.name.Equals("opponent1")){
			isOpponent1=true;
		}
		else{
			isOpponent1=false;
		}
		
		// The crashed speed is always 10 below the normal speed. A bikeCount outside 1–10 leaves
		// both at 0, so the opponent's speed-based moves do nothing.
		if(bikeSelection.bikeCount==2 || bikeSelection.bikeCount==1){
			normalSpeed=60;
			crashedSpeed=50;
		}
		else if(bikeSelection.bikeCount==4 || bikeSelection.bikeCount==3 || bikeSelection.bikeCount==7){
			normalSpeed=70;
			crashedSpeed=60;
		}
		else if(bikeSelection.bikeCount==5 || bikeSelection.bikeCount==6 || bikeSelection.bikeCount==8){
			normalSpeed=80;
			crashedSpeed=70;
		}
		else if(bikeSelection.bikeCount==9){
			normalSpeed=90;
			crashedSpeed=80;
		}
		else if(bikeSelection.bikeCount==10){
			normalSpeed=100;
			crashedSpeed=90;
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(graphicsStyle.gameMode=="Idle"){
			
			if(PlayerControl.startGame){
				
				if(script.startRace && !script.crashed && isOpponent1){
					if(!player.GetComponent<PlayerControl>().crash){
						
						if(level!=1 && level!=3){
					
							// Each rendered frame moves normalSpeed*Time.deltaTime. For
							// example, 60*0.02 = 1.2 units in a 0.02 s frame.
							transform.Translate(Vector3.forward*normalSpeed*Time.deltaTime);
						}
						else if(level==1 || level==3){
					
							// A flat 1 unit per frame is added on top of the time-scaled step, so
							// speed rises with frame rate: normalSpeed 60 at 60 fps gives 1 + 1 =
							// 2 units per frame.
							transform.Translate(Vector3.forward*(normalSpeed*Time.deltaTime+1));
						}
					}
					else if(player.GetComponent<PlayerControl>().crash){
						
						// After the player crashes, opponent1 keeps moving only on levels 1 and 3.
						if(level==1 || level==3){
							
							transform.Translate(Vector3.forward*(normalSpeed*Time.deltaTime+1));
						}
					}
				}
				
				if(!isOpponent1){
					if(script.startRace && !script.crashed){
						if(script.left){
							// The flag is taken from knockoutMovement for the side this opponent
							// is on. If neither left nor right is set, the last value is kept.
							knockoutenter=knockoutMovement.enter;
						}
						else if(script.right){
							knockoutenter=knockoutMovement.rightenter;
						}
						
						if(!player.GetComponent<PlayerControl>().crash){
							
							transform.Translate(Vector3.forward*normalSpeed*Time.deltaTime);
						}
						else if(player.GetComponent<PlayerControl>().crash && !knockoutenter){
							
							transform.Translate(Vector3.forward*normalSpeed*Time.deltaTime);
						}
					}
				}
				
				
				// A crashed rider whose bike hasn't crashed keeps going at the lower crashedSpeed.
				if(script.startRace && script.crashed && !script.bikeCrashed){
					transform.Translate(Vector3.forward*crashedSpeed*Time.deltaTime);
				}
			}
			
			if(PlayerControl.startGame){
				
				if(PlayerControl.isdead){
					// After the player dies, the opponent moves a fixed 0.7 units per frame
					// regardless of deltaTime, on top of any move above.
					transform.Translate(Vector3.forward*(0.7f));
				}
			}
		}
	}
}
