using UnityEngine;
using System;

[Serializable]
public class soundOfBall : MonoBehaviour {
	
	public float speedToAmplitude;
	public float speedToPitch;
	
	// Update is called once per frame
	void Update () {
		float speed = rigidbody.angularVelocity.magnitude;
		// A spin of 75 or more gives full volume, so the pitch runs from 0.7 up to 1.3.
		speedToAmplitude = Mathf.Clamp((speed/75), 0, 1);
		speedToPitch = speedToAmplitude * 0.6f + 0.7f; //we just want to pitch it up a little bit
		GetComponent<AudioSource>().volume = speedToAmplitude;
		GetComponent<AudioSource>().pitch = speedToPitch;
	}
}
