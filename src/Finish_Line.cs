/*
 * Tracks race progress for the car it is attached to. On reaching the finish, it copies LapTimer's
 * total time into the GUI_Script field matching the car's tag. For the player car, named Sedan, it
 * records checkpoints in a comma-separated PlayerPrefs string and ends the level once checkpoints
 * "1", "2" and "3" are all present. Start clears that string, so it must run before any trigger.
 * Hits can also make the linked AI car brake.
 */
using UnityEngine;
using System.Collections;

public class Finish_Line : MonoBehaviour {

	public GameObject aiCar;
	public GUIText notificationMassage;
	public GUIText wrongMassage;
	private string key = "Check_Point";
	private string wrongMsg = string.Empty;
	private int blickCounter;

	public static int currentpoint=1;
	public static int prepoint=1;

	void Start () {
		resetTime ();
		PlayerPrefs.SetString (key, string.Empty);
		PlayerPrefs.SetString ("start", string.Empty);
		currentpoint = 1;
		prepoint = 1;
		if (this.gameObject.name == "Sedan") {
			// Only the player car runs the wrong-way blinker, every 0.3 s from the first frame.
			InvokeRepeating ("blickWrongText", 0, 0.3f);
		}
	}

	void OnTriggerEnter(Collider other) {
		// Entering the Start trigger sets the "start" flag, and a solid collision with it in
		// OnCollisionEnter clears the flag again.
		if (other.gameObject.name == "Start") {
			PlayerPrefs.SetString ("start", "1");
		}
		if(other.gameObject.tag == "Finish") {

			Debug.Log(LapTimer.totTime);
			if (transform.gameObject.tag == "yellow") {
				diableAllPartical();
				GUI_Script.yellowTime = LapTimer.totTime;
			}
			if (transform.gameObject.tag == "black") {
				diableAllPartical();
				GUI_Script.blackTime = LapTimer.totTime;
			}
			if (transform.gameObject.tag == "blues") {
				diableAllPartical();
				GUI_Script.blueTime = LapTimer.totTime;
			}

			// Order and extra names don't matter here. An empty list splits into a single empty
			// entry, so the check fails.
			if(this.gameObject.name == "Sedan") {
				string temp = PlayerPrefs.GetString(key);
				string[] r_temp = temp.Split(',');
				ArrayList arr = new ArrayList(r_temp);
				if(arr.Contains("1") && arr.Contains("2") && arr.Contains("3")) {
					GUI_Script.playerTime = LapTimer.totTime;
					LapTimer.isTimeUp = true;
					LapTimer.isLevelComp = true;
					diableAllPartical();
				}
				else {
					notificationMassage.text = string.Empty;
					Invoke("removeMassage",1);
				}
			} else {
				stopAI();
			}
		}

		if (other.gameObject.tag == "CheckPoint" && this.gameObject.name == "Sedan") {
			string temp = PlayerPrefs.GetString(key);
			string[] r_temp = temp.Split(',');
			ArrayList arr = new ArrayList(r_temp);

			stopAI();

			// The first checkpoint starts the list, and later ones are appended only if absent, so
			// re-crossing "2" leaves "1,2" unchanged.
			if(temp == string.Empty || temp == null) {
				temp = other.gameObject.name;
			}
			else if (!arr.Contains(other.gameObject.name)) {
				temp = temp + "," + other.gameObject.name;
			}
			PlayerPrefs.SetString(key,temp);
			Invoke("removeMassage",1);
		}
	}
	/// <summary>
	/// Brakes the linked AI car with a deceleration chosen by its tag: 20 for yellow, 60 for black
	/// and 30 for blues, while other tags keep their current value. Nothing happens without an
	/// assigned aiCar carrying AICarScript.
	/// </summary>
	private void stopAI() {
		AICarScript ai = null;
		if (aiCar != null) {
			ai = (AICarScript)aiCar.GetComponent ("AICarScript");
		}
		if (ai != null) {
			ai.isBreaking = true;
			if (ai.tag == "yellow") {
				ai.decellarationSpeed = 20;
			}
			if (ai.tag == "black") {
				ai.decellarationSpeed = 60;
			}
			if (ai.tag == "blues") {
				ai.decellarationSpeed = 30;
			}
		}
	}

	private void removeMassage() {
		notificationMassage.text = string.Empty;
	}

	private void blickWrongText() {
		// Because && binds tighter than ||, this warns when the position decreased, unless prePos
		// is 115, or when it went from 0 to 115. The 93-to-81 step is exempted below.
		if (LapTimer.currentPos < LapTimer.prePos && LapTimer.prePos != 115 || (LapTimer.currentPos == 115 && LapTimer.prePos == 0)) {
			wrongMsg = "Wrong Side";
		} else {
			wrongMsg = string.Empty;
		}
		if (LapTimer.currentPos == 81 && LapTimer.prePos == 93) {
			wrongMsg = string.Empty;
		}
		// Even ticks show the message and odd ticks blank it, so the text flashes.
		if (blickCounter % 2 == 0) {
			wrongMassage.text = wrongMsg;
		} else {
			wrongMassage.text = string.Empty;
		}
		blickCounter++;
	}

	private void diableAllPartical(){
		foreach (ParticleSystem partical in GetComponentsInChildren<ParticleSystem>()) {
			partical.enableEmission = false;
		}
	}

	private void enableAllPartical(){
		foreach (ParticleSystem partical in GetComponentsInChildren<ParticleSystem>()) {
			partical.enableEmission = true;
		}
	}

	private void resetTime() {
		GUI_Script.yellowTime = 0;
		GUI_Script.blueTime = 0;
		GUI_Script.blackTime = 0;
		GUI_Script.playerTime = 0;
	}

	/// <summary>
	/// Mirrors the trigger logic for solid contacts, but the finish branch keeps particles on and
	/// checkpoints don't brake the AI. Ground stops particles and Terrain restarts them.
	/// </summary>
	void OnCollisionEnter(Collision col) {
		if (col.gameObject.name == "Start") {
			PlayerPrefs.SetString ("start", string.Empty);
		}
		if (col.gameObject.tag == "ground") {
			diableAllPartical();
		}
		if (col.gameObject.name == "Terrain") {
			enableAllPartical();
		}
		if(col.gameObject.tag == "Finish") {
			if (transform.gameObject.tag == "yellow") {
				GUI_Script.yellowTime = LapTimer.totTime;
			}
			if (transform.gameObject.tag == "black") {
				GUI_Script.blackTime = LapTimer.totTime;
			}
			if (transform.gameObject.tag == "blues") {
				GUI_Script.blueTime = LapTimer.totTime;
			}
			if(this.gameObject.name == "Sedan") {
				string temp = PlayerPrefs.GetString(key);
				string[] r_temp = temp.Split(',');
				ArrayList arr = new ArrayList(r_temp);
				if(arr.Contains("1") && arr.Contains("2") && arr.Contains("3")) {
					GUI_Script.playerTime = LapTimer.totTime;
					LapTimer.isTimeUp = true;
					LapTimer.isLevelComp = true;
				}
				else {
					notificationMassage.text = string.Empty;
					Invoke("removeMassage",1);
				}
			} else {
				stopAI();
			}
		}
		if (col.gameObject.tag == "CheckPoint" && this.gameObject.name == "Sedan") {
			string temp = PlayerPrefs.GetString(key);
			string[] r_temp = temp.Split(',');
			ArrayList arr = new ArrayList(r_temp);

			if(temp == string.Empty || temp == null) {
				temp = col.gameObject.name;
			}
			else if (!arr.Contains(col.gameObject.name)) {
				temp = temp + "," + col.gameObject.name;
			}
			PlayerPrefs.SetString(key,temp);
			Invoke("removeMassage",1);
		}
	}

}
