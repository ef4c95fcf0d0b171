using UnityEngine;
using System;

[Serializable]
public partial class fogPlane : MonoBehaviour {
	
	public float scrollSpeed = .25f;
	
	void FixedUpdate () {
		// The offset grows with time, so the texture scrolls diagonally without stopping.
		float offset = Time.time * scrollSpeed;
		renderer.material.mainTextureOffset = new Vector2 (-offset, offset);
	}
	
	public void OnPreCull() { Render (); }
}
