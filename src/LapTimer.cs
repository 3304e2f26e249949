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

	private bool adRequested;

	void Start () {
		// Statics outlive a scene, so each race starts from zero.
		totTime = 0;
		isTimeUp = false;
		isLevelComp = false;
		isUAdShow = false;
		isAdShow = false;
		currentPos = 0;
		prePos = 0;
	}

	void Update () {
		if (!isTimeUp) {
			totTime += Time.deltaTime;
		}
		else if (!adRequested) {
			// The race's end asks for one ad of each kind.
			adRequested = true;
			isUAdShow = true;
			isAdShow = true;
		}
	}

	/// <summary>
	/// The track's path points are tagged "Path" and named by their index, "0" to "115".
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Path") {
			prePos = currentPos;
			currentPos = int.Parse(other.gameObject.name);
		}
	}
}
