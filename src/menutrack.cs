/*
 * Streams an endless track for a menu. Two slots hold alternating pieces, and each time a
 * "TimeFinish" marker leaves this trigger, the older piece is replaced one trackLength further on.
 */
using UnityEngine;

public class menutrack :MonoBehaviour{
public static AudioSource audioSource;
public GameObject[] Track = new GameObject[4];
public GameObject TimeFinishLine;
GameObject FirstTrack, SecondTrack;
public float distance;
bool trackBool = true;
/// <summary>
/// z of the newest piece. Start moves it to 35.25512 + 520.797 = 556.05212.
/// </summary>
float endPoint = 35.25512f;
bool instantiate;
private Vector3 position = new Vector3(1748.389f,-290.0085f,0);
private float trackLength = 520.797f;
	void Start () {
	instantiate = true;
	endPoint+=trackLength;
	SecondTrack=(GameObject)Instantiate(Track[0],new Vector3(position.x,position.y,endPoint),Quaternion.identity);
	trackBool=!trackBool;
	Instantiate(TimeFinishLine, new Vector3(position.x,position.y,endPoint+100), Quaternion.identity);
	}
		
	void OnTriggerExit(Collider col)	{
		if(col.name.Contains("TimeFinish")&&instantiate){
			// Picks index 0, 1 or 2, since the integer Range excludes its upper bound.
			int r = Random.Range(0,3);
			endPoint+=trackLength;
			if(trackBool){
				Destroy(SecondTrack);
				SecondTrack=(GameObject)Instantiate(Track[r],new Vector3(position.x,position.y,endPoint),Quaternion.identity);

			}
			else{
				Destroy(FirstTrack);
				FirstTrack=(GameObject)Instantiate(Track[r],new Vector3(position.x,position.y,endPoint),Quaternion.identity);

			}
		trackBool=!trackBool;
		// The marker just left is destroyed; a new one 100 units past this piece's start
		// triggers the next spawn.
		Destroy(col.gameObject);
		Instantiate(TimeFinishLine, new Vector3(position.x,position.y,endPoint+100), Quaternion.identity);
		// The 5-second lockout ignores repeat exits until setting runs.
		instantiate = false;
		Invoke("setting", 5);			
		}	
	}
	
	void setting(){
		instantiate = true;
	}
}
