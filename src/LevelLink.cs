/*
 * When the player tag enters the trigger, marks level2Win as won, fades camera and audio out and
 * freezes the player, then one second later loads levelName or the win screen.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class LevelLink : MonoBehaviour {
	
	public string levelName = "theHub";
	public Texture2D colorTex;
	public string level2Win = "level1";
	
	void OnTriggerEnter (Collider other){
		if (other.gameObject.tag == "playerTag"){
			StartCoroutine(fade());
		}
	}
	
	IEnumerator fade () {
		GameObject.Find("GameControl").GetComponent<GameControl>().winLevel(level2Win);
		iTween.CameraFadeAdd(colorTex,10);
		iTween.CameraFadeTo(1, 1);
		GameObject.Find("Sound Control").GetComponent<SoundControl>().AudioFadeOut(1);
		GameObject.Find("Player").GetComponent<Movement>().canMove = false;
		yield return new WaitForSeconds(1);
		// Only when the target is the hub and all four flags, including the one just set, read as
		// won does the win screen replace the hub.
		if (levelName == "theHub" && GameObject.Find("GameControl").GetComponent<GameControl>().isLevelWon("level1") && GameObject.Find("GameControl").GetComponent<GameControl>().isLevelWon("level2") && GameObject.Find("GameControl").GetComponent<GameControl>().isLevelWon("level3") && GameObject.Find("GameControl").GetComponent<GameControl>().isLevelWon("instructions")){
			Application.LoadLevel("winScreen");
		} else {
			Application.LoadLevel(levelName);
		}
	
	}
}
