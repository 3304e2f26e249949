/*
 * Persists four game settings in PlayerPrefs under fixed keys, with one setter and one getter for
 * each, and returns two fixed store links. Each setter writes and flushes at once. Each getter
 * falls back to a default when nothing has been stored yet, so callers need no first-run setup.
 */
using UnityEngine;

public class DatabaseHelper {

	private string SETTING_KEY = "AutoAndManual";
	private string CONTROL_KEY = "GameController";
	private string SENSITIVITY_KEY = "Sensitivity";
	private string SOUND_KEY = "SoundState";

	private string ACCOUNT_URL = "https://play.google.com/store/apps/developer?id=Lorlaria";
	private string APP_URL = "https://play.google.com/store/apps/details?id=com.lorlaria.Extreme.Dust.Offroad.Jeep.Race";

	public DatabaseHelper(){
	}

	/// <summary>
	/// Save runs right after each write so the value reaches disk immediately, instead of only when
	/// Unity flushes on quit.
	/// </summary>
	public void setSetting(string setting){
		PlayerPrefs.SetString (SETTING_KEY,setting);
		PlayerPrefs.Save ();
	}

	public string getSetting(){
		return PlayerPrefs.GetString (SETTING_KEY, "Manual");
	}

	public void setControl(string setting){
		PlayerPrefs.SetString (CONTROL_KEY,setting);
		PlayerPrefs.Save ();
	}

	public string getControl(){
		return PlayerPrefs.GetString (CONTROL_KEY, "Steer");
	}

	public void setSensitivity(int setting){
		PlayerPrefs.SetInt (SENSITIVITY_KEY,setting);
		PlayerPrefs.Save ();
	}
	
	public int getSensitivity(){
		return PlayerPrefs.GetInt (SENSITIVITY_KEY, 50);
	}


	public void setSoundState(string setting){
		PlayerPrefs.SetString (SOUND_KEY, setting);
		PlayerPrefs.Save ();
	}

	public string getSoundState(){
		return PlayerPrefs.GetString (SOUND_KEY, "Normal");
	}
	public string getAccountUrl() {
		return ACCOUNT_URL;
	}
	public string getAppUrl(){
		return APP_URL;
	}
}
