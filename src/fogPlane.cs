using UnityEngine;
using System;

[Serializable]
public class fogPlane : MonoBehaviour {
	
	public float scrollSpeed = .25f;
	
	void FixedUpdate () {
		Render ();
	}
	
	// Brings the scroll up to this moment: each step and before the camera draws.
	public void Render () {
		// The offset grows with time, so the texture scrolls diagonally without stopping.
		float offset = Time.time * scrollSpeed;
		renderer.material.mainTextureOffset = new Vector2 (-offset, offset);
	}
	
	public void OnPreCull() { Render (); }
}
