// Stand-in for the in-app billing plugin's listener: the purchase-verified event. Nothing raises it
// on its own; only a test's own call to Raise (logged as "billing verified") does.
using UnityEngine;

public static class INABSListener
{
	public static event System.Action<string, string> veryficationEvent;

	public static void Raise(string data, string signature)
	{
		Driver.Log("billing verified");
		if (veryficationEvent != null) veryficationEvent(data, signature);
	}
}
