/*
 * Forwards taps on settings-panel controls to MenuControl by this object's name: the four check
 * boxes go to onTouchCheckBox and SoundButton goes to onTouchSound.
 */
using UnityEngine;

public class SettingTouch : MonoBehaviour 
{
	public MenuControl menuController;
	
	private bool setting;
	private RuntimePlatform platform = Application.platform;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		if(platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer)
		{
			if (Input.touchCount > 0)
			{
				// Only the Began phase is handled, so each tap toggles once however long the
				// finger stays down; any other name is ignored.
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if(guiTexture.HitTest(Input.GetTouch(0).position))
					{
						if(name == "ManualButton" || name == "AutoButton" 
							|| name == "SteerButton" || name == "AccelButton"){
							menuController.onTouchCheckBox(name);
						}
						if(name == "SoundButton"){
							menuController.onTouchSound();
						}
					}
				}
			}
		}
		else if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			// In the editor, the frame the mouse is pressed plays the part of the touch's Began
			// phase.
			if(Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition)){
				if(name == "ManualButton" || name == "AutoButton" 
						|| name == "SteerButton" || name == "AccelButton"){
					menuController.onTouchCheckBox(name);
				}
				if(name == "SoundButton"){
						menuController.onTouchSound();
				}
			}
		}
	}
}
