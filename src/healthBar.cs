/*
 * Keeps a GUITexture health bar above a target and shows that target's hit count. Update converts
 * a point over the target into viewport coordinates and moves this object there. It then reads
 * count from the component that matches the target's name, or failing that the scene. OnGUI maps
 * counts 0 to 3 onto the four healthbar textures.
 */
using UnityEngine;
using System;
public class healthBar : MonoBehaviour {

	public Transform target;
	Vector3 wantedPos;
	int counter;
	public Texture[] healthbar= new Texture[4];


	void Start () {

	}

	void Update () {

		if (Application.loadedLevelName.Equals("heavyBikeEnvoirment"))
		{
			wantedPos= Camera.main.WorldToViewportPoint(target.position+new Vector3(0,3.5f,-1));
		}
		else if (Application.loadedLevelName.Equals("heavybikeGame") ||Application.loadedLevelName.Equals("endlessMode")
			||Application.loadedLevelName.Equals("sceneNewEnv"))
		{
			wantedPos=Camera.main.WorldToViewportPoint(target.position+new Vector3(0,4f,0));
		}
		// Viewport z is the distance in front of the camera. A target more than 30 units away, or
		// behind the camera, is sent to 700, which is far outside the 0 to 1 viewport range and so
		// off screen.
		if (wantedPos.z>30)
		{
			wantedPos= new Vector3(700,700,700);
		}
		if (wantedPos.z<-1)
		{
			wantedPos= new Vector3(700,700,700);
		}
		transform.position=wantedPos;

		if (target.name.Equals("opponentTallguys"))
		{
		counter=target.transform.GetComponent<endlessAttack>().count;
		}
		else if (target.name.Equals("opponentFatguy"))
		{
		counter=target.transform.GetComponent<attackedByOthers>().count;
		}
		else if (Application.loadedLevelName.Equals("sceneNewEnv"))
		{
			counter=target.transform.GetComponent<attackedScript>().count;
		}
		else if (Application.loadedLevelName.Equals("heavyBikeEnvoirment"))
		{
			counter=target.transform.GetComponent<attacked>().count;
		}

	}

	void OnGUI()
	{
		// A count above 3 matches no branch and keeps the texture already set.
		if (counter<=0)
		{
			guiTexture.texture=healthbar[0];
		}
		else if (counter==1)
		{
			guiTexture.texture=healthbar[1];
		}
		else if (counter==2)
		{
			guiTexture.texture=healthbar[2];
		}
		else if (counter==3)
		{
			guiTexture.texture=healthbar[3];
		}
	}
}
