/*
 * Holds a single public continueGame flag and has no behaviour of its own.
 */
using UnityEngine;

public class opponentMovement : MonoBehaviour {

	public bool continueGame;
}
