/*
 * Stores each level's won flag in PlayerPrefs as an int under the level name plus "Won", clearing
 * the four flags on Awake and surviving scene loads.
 */
using UnityEngine;
using System;

[Serializable]
public class GameControl : MonoBehaviour {
	
	private bool isInit = false;

	public void Awake () {

		DontDestroyOnLoad (transform.gameObject);
		
		if(isInit == false) {
			PlayerPrefs.SetInt("level1Won",0); //false
			PlayerPrefs.SetInt("level2Won",0);
			PlayerPrefs.SetInt("level3Won",0);
			PlayerPrefs.SetInt("instructionsWon", 0);
			isInit = true;
		}
	}
	
	public bool isLevelWon (object level) {
		// A key that was never set reads as 0, so it counts as not won.
		return PlayerPrefs.GetInt(level + "Won") != 0;
	}
	
	public void winLevel (object level) {
		if(PlayerPrefs.GetInt(level + "Won") != null) {
			PlayerPrefs.SetInt(level + "Won",1);
		}
	}
}
