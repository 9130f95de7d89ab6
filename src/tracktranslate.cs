/*
 * Slides this object along its own backward axis at 20 units per second.
 */
using UnityEngine;

public class tracktranslate : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
		transform.Translate(Vector3.back * 20 * Time.deltaTime);
	}
}
