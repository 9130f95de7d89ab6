using UnityEngine;

/// <summary>
/// What the rider controllers share: the punch (bottom left), kick (bottom right) and stamina strip
/// touch zones, each swing locked for a second; the editor's punch and kick buttons; and the blink
/// of the empty stamina bar.
/// </summary>
public class touchControls : MonoBehaviour {

	public GUIStyle punchstyle;
	public GUIStyle kickstyle;

	protected Rect rightPunchRect;
	protected Rect rightKickRect;
	protected Rect staminaRect;

	protected bool punchOnce;
	protected bool attackOnce;
	protected bool leftPunchbool;
	protected bool leftAttackbool;

	private bool hover=true;
	float myTimer=2;

	protected void setTouches()
	{
		punchOnce=true;
		attackOnce=true;
		rightPunchRect=new Rect(0,Screen.height-Screen.width*0.14f,Screen.width*0.14f,Screen.width*0.14f);
		rightKickRect=new Rect(Screen.width-Screen.width*0.14f,Screen.height-Screen.width*0.14f,Screen.width*0.14f,Screen.width*0.14f);
		staminaRect=new Rect(0,Screen.height*0.2f,Screen.width*0.8f*45/464,Screen.height*0.5f);
	}

	/// <summary>
	/// Turns the phone's touches into punch and kick requests; true when the stamina strip is touched.
	/// </summary>
	protected bool readTouches()
	{
		bool stamina=false;
		for(int i=0;i<Input.touchCount;i++)
		{
			Touch tap=Input.GetTouch(i);
			if(tap.phase!=TouchPhase.Ended && tap.phase!=TouchPhase.Canceled)
			{
				// Touch y starts at the bottom and GUI Rect y at the top, so y is flipped.
				Vector2 pos=new Vector2(tap.position.x,Screen.height-tap.position.y);
				if(rightPunchRect.Contains(pos) && punchOnce)
				{
					leftPunchbool=true;
					punchOnce=false;
					Invoke("setter",1f);
				}
				if(rightKickRect.Contains(pos) && attackOnce)
				{
					leftAttackbool=true;
					attackOnce=false;
					Invoke("setter",1f);
				}
				if(staminaRect.Contains(pos))
				{
					stamina=true;
				}
			}
			else
			{
				leftPunchbool=false;
				leftAttackbool=false;
			}
		}
		return stamina;
	}

	void setter()
	{
		attackOnce=true;
		punchOnce=true;
	}

	/// <summary>
	/// Toggles the stamina bar colour; blink calls it every half second while stamina is zero.
	/// </summary>
	void reset1()
	{
		if(hover)
		{
			hover=false;
		}
		else
		{
			hover=true;
		}
	}

	protected Texture2D blink()
	{
		myTimer-=Time.deltaTime;
		if(myTimer<=1.5f)
		{
			reset1();
			myTimer=2;
		}
		if(hover)
			return Resources.Load<Texture2D>("staminabr-Green_BG");
		else
			return Resources.Load<Texture2D>("staminabr-red_BG");
	}

	/// <summary>
	/// The punch and kick buttons; a click asks for a swing in the editor only.
	/// </summary>
	protected void attackButtons()
	{
		if(GUI.Button(rightPunchRect,"",punchstyle))
		{
			if(Application.isEditor)
			{
				leftPunchbool=true;
			}
		}
		if(GUI.Button(rightKickRect,"",kickstyle))
		{
			if(Application.isEditor)
			{
				leftAttackbool=true;
			}
		}
	}
}
