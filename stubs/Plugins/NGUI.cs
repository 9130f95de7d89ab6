// Stand-in for the NGUI pieces the scripts use: UIDraggablePanel (enabled), UIScrollBar (value),
// UITexture (mainTexture) and NGUITools (PlaySound logs "sound CLIP on NGUITools"; SetActive).
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour { }

public class UIScrollBar : MonoBehaviour
{
	public float value;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public static class NGUITools
{
	public static void PlaySound(AudioClip clip)
	{
		Driver.Log("sound " + (clip != null ? clip.name : "null") + " on NGUITools");
	}

	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}
}
