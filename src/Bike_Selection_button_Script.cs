/*
 * Scales this object's transform to the press vector while the first touch, or the left mouse
 * button in the Windows editor, is held over its GUITexture, and back to normal when it is
 * released or the pointer leaves it.
 */
using UnityEngine;

public class Bike_Selection_button_Script : MonoBehaviour
{
	private bool playOnce;
	public Vector3 normal;
	public Vector3 press;
	/// <summary>
	/// Read once when the component is created; any other platform falls through both branches of
	/// Update, and the button never reacts.
	/// </summary>
	private RuntimePlatform platform = Application.platform;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
		if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer)
		{
			if (Input.touchCount > 0)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					playOnce = false;
					checkHitImage(Input.GetTouch(0).position, press);
				}
				if (Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					checkHitImage(Input.GetTouch(0).position, press);
				}
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					checkHitImage(Input.GetTouch(0).position, normal);
				}
			}
		}
		else if (platform == RuntimePlatform.WindowsEditor)
		{
			if (Input.GetMouseButtonDown(0))
			{
				playOnce = false;
				checkHitImage(Input.mousePosition, press);
			}
			if (Input.GetMouseButton(0))
			{
				checkHitImage(Input.mousePosition, press);
			}
			if (Input.GetMouseButtonUp(0))
			{
				checkHitImage(Input.mousePosition, normal);
			}
		}
	}
	
	void checkHitImage(Vector2 position, Vector3 size)
	{
		if (guiTexture.HitTest(position))
		{
			transform.localScale = size;
		}
		else
		{
			transform.localScale = normal;
		}
	}
}
