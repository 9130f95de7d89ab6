using UnityEngine;

/// <summary>
/// A rival rider's crash state in the endless scenes; attackedByOthers and endlessAttack write it.
/// The rival plays race again when a wobble ends without a crash.
/// </summary>
public class controls : MonoBehaviour {

	public bool crashed;
	public bool bikeCrashed;
	public bool unstability;
	public AnimationClip race;

	bool unstableOnce;

	void Update () {
		if(unstability)
		{
			unstableOnce=true;
		}
		else if(unstableOnce)
		{
			unstableOnce=false;
			if(!crashed)
			{
				animation.Play(race.name,PlayMode.StopAll);
			}
		}
	}
}
