using UnityEngine;

/// <summary>
/// A rival car. Finish_Line makes it brake by setting isBreaking and decellarationSpeed.
/// </summary>
public class AICarScript : MonoBehaviour {

	public bool isBreaking;
	public float decellarationSpeed;
	public float currentSpeed;
}
