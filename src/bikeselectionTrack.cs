/*
 * Extends the road endlessly: Start places the first track piece and a finish-line trigger past
 * it, and whenever this object leaves a trigger whose name contains "TimeFinish", OnTriggerExit
 * spawns a random piece and a further finish line and destroys the line just passed.
 */
using UnityEngine;

public class bikeselectionTrack : MonoBehaviour 
{
	public GameObject TimeFinishLine;
	private GameObject timefinishInstantiated;
	private GameObject trackInstantiated;
	private bool instantiate;
	private Vector3 position = new Vector3 (-6.6f, -1.25f, 484.94f);
	private bool trackBool = true;
	private float endPoint = 43.005f;
	private float startOffset = 620.797f;

	public GameObject [] Track = new GameObject[4];

	private void Start()
	{
		instantiate = true;
		// endPoint becomes 663.802, so the first piece sits at z 500.0445 and its finish line at z
		// 1163.802.
		endPoint += startOffset;
		trackInstantiated = (GameObject)Instantiate (Track[0], new Vector3 (position.x, position.y, endPoint - 163.7575f), Quaternion.identity);
		trackBool = !trackBool;
		timefinishInstantiated = (GameObject)Instantiate (TimeFinishLine, new Vector3 (position.x, position.y, endPoint +500f), Quaternion.identity);
		
		trackInstantiated.transform.parent = null;
		timefinishInstantiated.transform.parent = null;
		
	}

	void OnTriggerExit(Collider col)
	{
		if (col.name.Contains ("TimeFinish") && instantiate) 
		{
			// With int arguments the upper bound is exclusive, so d is 0, 1 or 2.
			int d = Random.Range (0,3);
			
			// A line at z 1163.802 gives endPoint 1725.802, the new piece at 1562.0445 and the
			// next line at 2225.802.
			endPoint = col.gameObject.transform.position.z + 562f;
			if (trackBool) {
					trackInstantiated = (GameObject)Instantiate (Track[d], new Vector3 (position.x, position.y, endPoint - 163.7575f), Quaternion.identity);
			} 
			else 
			{
					trackInstantiated = (GameObject)Instantiate (Track[d], new Vector3 (position.x, position.y, endPoint - 163.7575f), Quaternion.identity);
			}
			trackBool = !trackBool;
			timefinishInstantiated = (GameObject)Instantiate (TimeFinishLine, new Vector3 (position.x, position.y, endPoint +500f), Quaternion.identity);
			// The finish line just passed is destroyed, so old lines do not pile up.
			Destroy (col.gameObject);
			
			// Blocks further spawns until setting runs five seconds later.
			instantiate = false;
			trackInstantiated.transform.parent = null;
			timefinishInstantiated.transform.parent = null;
			Invoke("setting",5);
		}
	}
	void setting()
	{
		instantiate = true;
	}
	
}
