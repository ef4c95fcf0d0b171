/*
 * Fades the camera in from the colour texture over one second when awoken, and each physics step
 * tweens both rings toward black over five seconds.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class winFade : MonoBehaviour {
	
	public GameObject ring1;
	public GameObject ring2;
	
	void FixedUpdate () {
		TweenRings(Color.black);
	}
	
	public void TweenRings (Color col) {
		iTween.ColorUpdate(ring1, col, 5f);
		iTween.ColorUpdate(ring2, col, 5f);
	}
	
	public Texture2D colorTex;
	
	public void Awake () {
		StartCoroutine(fade());
	}
	
	IEnumerator fade () {
		iTween.CameraFadeAdd(colorTex,10);
		iTween.CameraFadeFrom(1, 1);
		yield return new WaitForSeconds(1);
	}
	
}
