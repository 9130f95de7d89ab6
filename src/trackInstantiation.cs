/*
 * Builds a fixed-length course at start. The saved KnockOutLevel picks a segment count and fixed
 * marker positions, random segments are cloned one trackLength apart, and distance is set from
 * where the run ends.
 */
using UnityEngine;

public class trackInstantiation : MonoBehaviour 
{
	
	public static AudioSource audioSource;
	
	private GameObject FirstTrack;
	private GameObject SecondTrack;
	public float distance;
	
	public Transform finalLap;
	public Transform lapComplete;
	public Transform snowEnterance;
	
	private int level;
	private int tracks;
	
	Vector3 position = new Vector3(16.58725f, 0, 0);
	float endPoint =  543.4663f;
	float trackLength = 638.875f;
	
	public GameObject[] Track = new GameObject[4];
	
	void Start () 
	{
		// Base value; the loop's end point is added to it below.
		distance = 105.705f;
		
		level = PlayerPrefs.GetInt("KnockOutLevel");
		
		// Levels 1 to 5 give 6, 9, 12, 15 or 18 segments; any other value leaves tracks at 0 and
		// the markers where the scene put them.
		if(level == 1)
		{
			tracks = 6;
			
			finalLap.position = new Vector3(16.58725f, 0.07096714f, 5015);
			lapComplete.position = new Vector3(2.458419f, -0.879f, 4452.92f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 4875.171f);
			
		}
		else if(level == 2)
		{
			tracks = 9;
			
			finalLap.position = new Vector3(16.58725f, 0.07096714f, 6932.5f);
			lapComplete.position = new Vector3(2.458419f, -0.879f, 6385.473f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 6807.724f);
		}
		else if(level == 3)
		{
			tracks = 12;
			
			finalLap.position = new Vector3(16.58725f, 0.07096714f, 8848.5f);
			lapComplete.position = new Vector3(2.458419f, -0.879f, 8318.026f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 8740.724f);
		}
		else if(level == 4)
		{
			tracks = 15;
			
			finalLap.position = new Vector3(16.58725f, 0.07096714f, 10764f);
			lapComplete.position = new Vector3(2.458419f, -0.879f, 10250.579f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 10672f);
		}
		else if(level == 5)
		{
			tracks = 18;
			
			finalLap.position = new Vector3(16.58725f, 0.07096714f, 12682f);
			lapComplete.position = new Vector3(2.458419f, -0.879f, 12183.132f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 12605f);
			
		}
		
		for(int i=0; i<tracks; i++)
		{
			// Int Random.Range excludes 3, so only Track[0] to Track[2] are cloned.
			int rndTrack = Random.Range(0, 3);
				
			endPoint += trackLength;
			Instantiate(Track[rndTrack], new Vector3(position.x, position.y, endPoint), Quaternion.identity);
			
		}
		endPoint += trackLength;
		
		// Level 1: endPoint reaches 543.4663 + 7 * 638.875 = 5015.5913, so distance = 105.705 +
		// 5015.5913 - 127 = 4994.2963.
		distance += endPoint - 127;
		endPoint += trackLength;
		
	}
}
