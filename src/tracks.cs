/*
 * Lays a fixed course of segments at start, taking its length and marker positions from the saved
 * KnockOutLevel. Odd-numbered segments are always Track[0]; the rest are random picks from
 * Track[1] to Track[3].
 */
using UnityEngine;

public class tracks : MonoBehaviour 
{
	
	public static AudioSource audioSource;
	
	private GameObject FirstTrack;
	private GameObject SecondTrack;
	
	public Transform finalLap;
	public Transform lapComplete;
	public Transform snowEnterance;
	
	private int level;
	private int totaltracks;
	
	Vector3 position = new Vector3(2.46643f, 0, 0);
	
	float endPoint = 35.25512f;
	float trackLength = 1060.797f;
	
	public GameObject[] Track = new GameObject[5];
	
	void Start () 
	{
		level = PlayerPrefs.GetInt("KnockOutLevel");
		
		// Levels 1 to 5 set totaltracks to 1 through 5; any other value leaves it 0, so one
		// segment is still laid and the markers stay put.
		if(level == 1)
		{
			totaltracks = 1;
			finalLap.position = new Vector3(2.46643f, 0, 3219.242f);
			lapComplete.position = new Vector3(2.258852f, -0.872813f, 3241.802f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 3594.27f);
			
		}
		else if(level == 2)
		{
			totaltracks = 2;
			finalLap.position = new Vector3(2.46643f, 0, 4287.972f);
			lapComplete.position = new Vector3(2.258852f, -0.872813f, 4310.532f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 4663f);
		}
		else if(level == 3)
		{
			totaltracks = 3;
			finalLap.position = new Vector3(2.46643f, 0, 5340.62f);
			lapComplete.position = new Vector3(2.258852f, -0.872813f, 5310.54f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 5697.947f);
		}
		else if(level == 4)
		{
			totaltracks = 4;
			finalLap.position = new Vector3(2.46643f, 0, 6411.313f);
			lapComplete.position = new Vector3(2.258852f, -0.872813f, 6382.227f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 6702.437f);
		}
		else if(level == 5)
		{
			totaltracks = 5;
			finalLap.position = new Vector3(2.46643f, 0, 7462.017f);
			lapComplete.position = new Vector3(2.258852f, -0.872813f, 7441.958f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 7820.888f);
		}
		
		// Inclusive bound, so totaltracks + 1 segments are placed.
		for(int i=0; i<=totaltracks; i++)
		{
			int rndTrack = Random.Range(0, 3);
			
			// Example for level 2: segments at z 1096.05212, 2156.84912 and 3217.64612, of kinds
			// random 1 to 3, then 0, then random 1 to 3.
			if(i == 1 || i == 3 || i == 5 || i == 7)
			{
				rndTrack = 0;
			}
			else
			{
				// The int range excludes 4, so Track[4] is never used here.
				rndTrack = Random.Range(1, 4);
			}			
			
			endPoint += trackLength;
			Instantiate(Track[rndTrack], new Vector3(position.x, position.y, endPoint), Quaternion.identity);
			
		}
		
	}
}
