/*
 * Each physics step restarts a one-second tween of this object's _TintColor alpha toward zero,
 * easing out exponentially.
 */
using UnityEngine;
using System;

[Serializable]
public class winFadePlane : MonoBehaviour {
	
	public GameObject plane;
	
	void FixedUpdate () {
		FadePlane();
	}
	
	public void FadePlane () {
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "time", 1f, "namedcolorvalue", "_TintColor", "easetype", "easeOutExpo"));
	}
}
