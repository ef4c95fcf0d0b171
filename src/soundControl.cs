/*
 * Starts its own audio if not playing, persists across scenes, and fades every AudioSource under
 * the object named "Sound" in or out by tweening volume over fadeLength.
 */
using UnityEngine;
using System;

[Serializable]
public class SoundControl : MonoBehaviour {
	
	public float template = 1;

	public void Awake() {
		DontDestroyOnLoad(transform.gameObject);
		if(!audio.isPlaying) {
			audio.Play();
		}
	}
	
	public void AudioFadeIn (float fadeLength) {
		// With no "Sound" object in the scene, nothing fades.
		if (GameObject.Find("Sound") != null) {
			Component[] audioSource = GameObject.Find ("Sound").GetComponentsInChildren(typeof(AudioSource));
			foreach (AudioSource audio in audioSource) {
				iTween.AudioTo(audio.gameObject, 1f, 1f, fadeLength);
			}
		}
	}
	
	public void AudioFadeOut (float fadeLength) {
		if (GameObject.Find("Sound") != null) {
			Component[] audioSource = GameObject.Find ("Sound").GetComponentsInChildren(typeof(AudioSource));
			foreach (AudioSource audio in audioSource) {
				iTween.AudioTo(audio.gameObject, 0, 1f, fadeLength);
			}
		}
	}
}
