using UnityEngine;

/// <summary>
/// Sits on the player car: the race's clock, the car's place on the track's path and the race-end
/// ad requests that SetAdCall shows.
/// </summary>
public class LapTimer : MonoBehaviour {

	public static float totTime;
	public static bool isTimeUp;
	public static bool isLevelComp;
	public static bool isUAdShow;
	public static bool isAdShow;
	public static int currentPos;
	public static int prePos;
}
