using UnityEngine;

/// <summary>
/// Holds each car's finish time of the race.
/// </summary>
public class GUI_Script : MonoBehaviour {

	public static float playerTime;
	public static float yellowTime;
	public static float blackTime;
	public static float blueTime;
}
