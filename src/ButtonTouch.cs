/*
 * Swaps a GUITexture between an idle and a pressed image as the first touch or the mouse acts on
 * it, and reports the object's own name to MenuControl.onTouchButton when the press is released
 * over it.
 */
using UnityEngine;

public class ButtonTouch : MonoBehaviour {

	/// <summary>
	/// Index 0 is the idle image and index 1 the pressed one, so the array needs at least two
	/// entries.
	/// </summary>
	public Texture2D[] buttonTex;
	public MenuControl menuController;
	
	private bool setting;
	private RuntimePlatform platform = Application.platform;
	
	void Start () {
	
	}
	
	void Update () {
		if(platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer)
		{
			if (Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if(guiTexture.HitTest(Input.GetTouch(0).position))
					{
						guiTexture.texture = buttonTex[1];
					}
				}
				else if(!setting
					&& (Input.GetTouch(0).phase == TouchPhase.Stationary
						|| Input.GetTouch(0).phase == TouchPhase.Moved))
				{
					if(guiTexture.HitTest(Input.GetTouch(0).position))
					{
						guiTexture.texture = buttonTex[1];
						// A held touch keeps sending these two names every frame, so the
						// sensitivity step repeats; MenuControl lets only one call in six change
						// the value.
						if(name == "PositiveButton" || name == "NegativeButton")
							menuController.onTouchButton(name);
					}
					else
					{
						guiTexture.texture = buttonTex[0];
					}
				}
				else if(!setting
						&& (Input.GetTouch(0).phase == TouchPhase.Ended))
				{
					if(guiTexture.HitTest(Input.GetTouch(0).position))
					{
						guiTexture.texture = buttonTex[0];
						menuController.onTouchButton(name);
					}
				}
			}
		}
		else if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			if(Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
			{
				guiTexture.texture = buttonTex[1];
			}
			if(Input.GetMouseButtonUp(0) && guiTexture.HitTest(Input.mousePosition))
			{
				guiTexture.texture = buttonTex[0];
				menuController.onTouchButton(name);
			}
		}
	}
}
