/*
 * Records the names of CheckPoint-tagged triggers this object enters as one comma-separated string
 * in PlayerPrefs, and shows the latest name followed by "Completed".
 */
using UnityEngine;
using System;
using System.Collections;

public class Set_Check_Point : MonoBehaviour {

	public GUIText guitext;
	private string key  = "Check_Point";

	void OnTriggerEnter(Collider other)
	{
		Debug.Log("Jordan: ");
		if (other.gameObject.tag == "CheckPoint") 
		{
			string data = PlayerPrefs.GetString(key);
			string[] tokens = data.Split(new Char [] {','});
			ArrayList arrylist = new ArrayList(tokens);
			// Example: a stored "A" plus trigger B becomes "A,B"; entering A again leaves it
			// unchanged.
			if(data == string.Empty || data == null)						
				data = other.gameObject.name;
			else if(!arrylist.Contains(other.gameObject.name)) 
				data = data + ","+ other.gameObject.name;
			PlayerPrefs.SetString(key, data);
			
			guitext.text = other.gameObject.name + " Completed";
		}
	}

}	
