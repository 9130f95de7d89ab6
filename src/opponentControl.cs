using UnityEngine;

/// <summary>
/// A tall rival rider's state in the knockout race; it also drives the rival's bike forward, as
/// knockoutopponentTranslate does for the fat rivals.
/// </summary>
public class opponentControl : MonoBehaviour {

	public bool unstability;
	public bool crashed;
	public bool bikeCrashed;
	public bool startRace;

	int number;
	int level;
	float normalSpeed;
	float crashedSpeed;
	Transform player;
	bool knockoutenter;

	void Awake () {

		startRace=true;
		crashed=false;
		bikeCrashed=false;
		unstability=false;
		level=PlayerPrefs.GetInt("KnockOutLevel");

		for(int n=1;n<=5;n++)
		{
			GameObject opponent=GameObject.Find("opponent"+n);
			if(opponent!=null && opponent.transform.root==transform.root)
			{
				number=n;
			}
		}
		// Level L races 6 - L rivals; the others leave the race.
		if(number>6-level)
		{
			transform.root.gameObject.SetActive(false);
		}
	}

	void Start () {

		player=GetComponent<attacked>().Player;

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

	void Update () {

		if(graphicsStyle.gameMode=="Idle" && tallguyControls.startGame){

			bool playerCrash=player.GetComponent<tallguyControls>().crash;

			if(number==1){
				if(startRace && !crashed){
					if(!playerCrash){
						if(level!=1 && level!=3){
							move(normalSpeed*Time.deltaTime);
						}
						else{
							// On levels 1 and 3 opponent1 gets one extra unit per frame and keeps
							// going while the player is crashed.
							move(normalSpeed*Time.deltaTime+1);
						}
					}
					else if(level==1 || level==3){
						move(normalSpeed*Time.deltaTime+1);
					}
				}
			}
			else{
				if(startRace && !crashed){
					if(transform.position.x<player.position.x){
						knockoutenter=knockoutMovement.enter;
					}
					else{
						knockoutenter=knockoutMovement.rightenter;
					}

					if(!playerCrash || !knockoutenter){
						move(normalSpeed*Time.deltaTime);
					}
				}
			}

			// A crashed rider whose bike has not crashed goes on at the lower speed.
			if(startRace && crashed && !bikeCrashed){
				move(crashedSpeed*Time.deltaTime);
			}

			if(tallguyControls.isdead){
				// After the player dies every rival pulls away 0.7 per frame.
				move(0.7f);
			}
		}
	}

	void move(float d)
	{
		transform.root.Translate(Vector3.forward*d,Space.World);
	}
}
