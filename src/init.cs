using UnityEngine;
using System;
//this is to test if this game control script was first loaded.
[Serializable]
public class init : MonoBehaviour {
	
	// Update is called once per frame
	public void Update () {
		// Leaves this scene once both persistent controller objects exist.
		if (GameObject.Find("GameControl") != null && GameObject.Find("Sound Control") != null) {
			Application.LoadLevel("instructions");
		}
	}
	
	/// <summary>
	/// All win flags are cleared whenever this scene loads.
	/// </summary>
	public void OnLevelWasLoaded() {
		PlayerPrefs.SetInt("level1Won",0); //false
		PlayerPrefs.SetInt("level2Won",0);
		PlayerPrefs.SetInt("level3Won",0);
		PlayerPrefs.SetInt("instructionsWon",0);
	}
}
