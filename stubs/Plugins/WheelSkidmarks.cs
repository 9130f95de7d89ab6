// Stand-in for the skid-marks script on a bike's front wheel: no effect; enabling it marks the finish.
using UnityEngine;

public class WheelSkidmarks : MonoBehaviour { }
