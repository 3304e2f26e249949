using UnityEngine;

/// <summary>
/// A rival car. Finish_Line makes it brake by setting isBreaking and decellarationSpeed.
/// </summary>
public class AICarScript : MonoBehaviour {

	public bool isBreaking;
	public float decellarationSpeed;
	public float currentSpeed;

	void Update () {
		// While braking, the speed falls by decellarationSpeed a second and stops at 0.
		if (isBreaking && currentSpeed > 0) {
			currentSpeed -= decellarationSpeed * Time.deltaTime;
			if (currentSpeed < 0) {
				currentSpeed = 0;
			}
		}
	}
}
