/*
 * Drives the main menu and its settings panel: button scripts report touched names here, and these
 * are routed to the play, rate, more and settings actions or, while the panel is open, to
 * sensitivity stepping and save. Sound, transmission and control choices, plus sensitivity, are
 * read from and written to DatabaseHelper, and the check box and sound textures on screen follow
 * them. settingEnabled decides which group of buttons is live and whether Escape quits.
 */
using UnityEngine;

public class MenuControl : MonoBehaviour {
	
	public AudioClip btnClip;
	public AudioClip swipeClip;
	
	public GUIText valueText;
	/// <summary>
	/// Counts calls to the sensitivity buttons; sValue changes only when this wraps from 5 back to
	/// 0.
	/// </summary>
	public int vControl = 0;
	/// <summary>
	/// Index 0 is the unchecked image and index 1 the checked one.
	/// </summary>
	public Texture2D[] checkBox;
	
	public GUITexture checkBoxManul;
	public GUITexture checkBoxAuto;
	public GUITexture checkBoxSteer;
	public GUITexture checkBoxAccel;
	
	public GUITexture soundButton;
	public Texture2D[] soundTexture;
	
	public int sValue = 0;
	
	private string setting;
	private string soundState;
	
	private DatabaseHelper dbHelper;
	
	public GameObject settingWindow;
	private bool settingEnabled = false;
	
	public GUIText[] menuBtnTextx;
	public GUIText loadingText;
	
	void Start () {
		setTextSize();
		// The helper must exist before the sound state and sensitivity are read on the next lines.
		dbHelper = new DatabaseHelper();
		soundState = dbHelper.getSoundState();
		sValue = dbHelper.getSensitivity();
		valueText.text = ""+sValue+" %";
		onShowAds();
	}
	
	void setTextSize()
	{
		// Sizes scale with screen width: at 1280 pixels, 0.038 gives (int)48.64, so 48. The array
		// needs at least ten entries.
		menuBtnTextx[0].fontSize = (int)((Screen.width)*(0.038f));
		menuBtnTextx[1].fontSize = (int)((Screen.width)*(0.038f));
		menuBtnTextx[2].fontSize = (int)((Screen.width)*(0.038f));
		menuBtnTextx[3].fontSize = (int)((Screen.width)*(0.038f));
		
		menuBtnTextx[4].fontSize = (int)((Screen.width)*(0.032f));
		menuBtnTextx[5].fontSize = (int)((Screen.width)*(0.028f));
		menuBtnTextx[6].fontSize = (int)((Screen.width)*(0.028f));
		
		menuBtnTextx[7].fontSize = (int)((Screen.width)*(0.051f));
		menuBtnTextx[8].fontSize = (int)((Screen.width)*(0.028f));
		menuBtnTextx[9].fontSize = (int)((Screen.width)*(0.051f));
		
		loadingText.fontSize = (int)((Screen.width)*(0.050f));
	}
	
	void Update () {
		// Escape quits only while the settings panel is closed.
		if(Input.GetKeyDown(KeyCode.Escape) && !settingEnabled){
			Application.Quit();	
		}
	}
	
	public void onTouchButton (string buttonName)
	{
		// While settings are open, only SaveButton, PositiveButton and NegativeButton are handled.
		if(!settingEnabled)
		{
			if(buttonName == "PlayButton"){
				onTouchPlay();
			}
			else if(buttonName == "SettingButton"){
				onTouchSettings();
			}
			else if(buttonName == "RateButton"){
				onTouchRate();
			}
			else if(buttonName == "MoreButton"){
				onTouchMore();
			}
		}
		else
		{
			if(buttonName == "SaveButton"){
				onTouchSave();
			}
			else if(buttonName == "PositiveButton"){
				onTouchPositive();
			}
			else if(buttonName == "NegativeButton"){
				onTouchNegative();
			}
		}
		
	}
	
	public void onTouchCheckBox (string buttonName)
	{
		if(buttonName == "AutoButton"){
			onTouchAuto();
		}
		else if(buttonName == "ManualButton"){
			onTouchManual();
		}
		else if(buttonName == "SteerButton"){
			onTouchSteer();
		}
		else if(buttonName == "AccelButton"){
			onTouchAccel();
		}
	}
	
	public void onTouchSound ()
	{		
		// Any state other than "Normal" counts as silent, so the toggle moves it to "Normal".
		if(soundState == "Normal")
		{
			soundButton.texture = soundTexture[1];
			dbHelper.setSoundState("Silent");
			soundState = "Silent";
		}
		else 
		{
			playAudio(btnClip);
			soundButton.texture = soundTexture[0];
			dbHelper.setSoundState("Normal");
			soundState = "Normal";
		}
	}
	
	void setSoundIcon()
	{		
		if(soundState == "Normal")
			soundButton.texture = soundTexture[0];
		else
			soundButton.texture = soundTexture[1];
	}
	
	void setCheckBoxState()
	{
		setting = dbHelper.getSetting();
		
		// Any stored value other than "Manual" shows Auto as checked; likewise, anything other
		// than "Steer" shows Accel.
		if(setting == "Manual"){
			checkBoxManul.texture = checkBox[1];
			checkBoxAuto.texture = checkBox[0];
		}
		else{
			checkBoxManul.texture = checkBox[0];
			checkBoxAuto.texture = checkBox[1];
		}
		
		if(dbHelper.getControl() == "Steer"){
			checkBoxSteer.texture = checkBox[1];
			checkBoxAccel.texture = checkBox[0];
		}
		else{
			checkBoxSteer.texture = checkBox[0];
			checkBoxAccel.texture = checkBox[1];
		}
	}
	
	void onTouchPlay() 
	{		
		playAudio(btnClip);
		loadingText.enabled = true;
		Application.LoadLevel("PlayGame");
		AdManager.showAdMobAd();
	
	}
	
	void onTouchSettings() 
	{			
		onShowAds();
		// Setting this switches onTouchButton to the settings group of buttons and stops Escape
		// from quitting.
		settingEnabled = true;
		playAudio(swipeClip);
		settingWindow.GetComponent<Animation>().Play("setting_window");
		setCheckBoxState();
		setSoundIcon();
		AdManager.showAdMobAd();
	}
	
	void onTouchRate() 
	{		
		onShowAds();
		playAudio(btnClip);
		Application.OpenURL(dbHelper.getAppUrl());
		AdManager.showAdMobAd();
	}
	
	void onTouchMore() 
	{
		onShowAds();
		playAudio(btnClip);
		Application.OpenURL(dbHelper.getAccountUrl());
		AdManager.showAdMobAd();
	}
	
	void onTouchAuto()
	{					
		playAudio(btnClip);
		checkBoxManul.texture = checkBox[0];
		checkBoxAuto.texture = checkBox[1];
		dbHelper.setSetting("Auto");
	}
	
	void onTouchManual()
	{		
		playAudio(btnClip);
		checkBoxManul.texture = checkBox[1];
		checkBoxAuto.texture = checkBox[0];
		dbHelper.setSetting("Manual");
	}
	
	void onTouchSteer()
	{		
		playAudio(btnClip);
		checkBoxSteer.texture = checkBox[1];
		checkBoxAccel.texture = checkBox[0];
		dbHelper.setControl("Steer");
	}
	
	void onTouchAccel()
	{
		playAudio(btnClip);
		checkBoxAccel.texture = checkBox[1];
		checkBoxSteer.texture = checkBox[0];
		dbHelper.setControl("Accel");
	}
		
	void onTouchPositive ()
	{		
		// Example: from vControl 0, five calls raise it to 5, and the sixth resets it to 0 and
		// adds 1 to sValue, which is capped at 100.
		if(vControl < 5){
			vControl = vControl + 1;
		}
		else{
			vControl = 0;
			if(sValue < 100){	
				sValue = sValue + 1;
				valueText.text = ""+sValue+" %";
			}
		}
	}
	
	void onTouchNegative ()
	{
		// Shares vControl with onTouchPositive, so presses of either button count toward the same
		// six-call cycle; sValue stops at 0.
		if(vControl < 5){
			vControl = vControl + 1;
		}
		else{
			vControl = 0;
			if(sValue > 0){
				sValue = sValue - 1;
				valueText.text = ""+sValue+" %";
			}
		}
	}
	
	void onTouchSave()
	{
		settingEnabled = false;
		playAudio(swipeClip);	
		// Sensitivity is written to the database only here, not on each step.
		dbHelper.setSensitivity(sValue);		
		settingWindow.GetComponent<Animation>().Play("setting_back");
	}
	
	void playAudio(AudioClip clip)
	{
		// Every menu sound goes through here, so nothing plays while the state is "Silent" or any
		// value other than "Normal".
		if(soundState == "Normal"){
			GetComponent<AudioSource>().PlayOneShot(clip);
		}
	}
	
	void onShowAds()
	{
	}
}
