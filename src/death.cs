/*
 * When the object falls to or below deathHeight, fades screen and audio out, then restarts at
 * instructions, or at the hub once instructions is won.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class Death : MonoBehaviour {
	
	public float deathHeight;
	public Texture2D colorTex;
	private bool isDead = false;
	
	void FixedUpdate () {
		if (transform.position.y <= deathHeight && isDead == false) {
			StartCoroutine(die());
		}
	}
	
	IEnumerator die() {
		// Set first so physics steps during the one-second wait start no second coroutine.
		isDead = true;
		iTween.CameraFadeAdd(colorTex,10);
		iTween.CameraFadeTo(1,1);
		GameObject.Find ("Sound Control").GetComponent<SoundControl>().AudioFadeOut(1);
		yield return new WaitForSeconds(1);
		if (GameObject.Find("GameControl").GetComponent<GameControl>().isLevelWon("instructions") != true) {
			Application.LoadLevel("instructions"); }
		else {
			Application.LoadLevel("theHub");
		}
		
	}
}
