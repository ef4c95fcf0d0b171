/*
 * Keeps this object at a fixed offset from a followed transform, facing it, each frame.
 */
using UnityEngine;
using System;

[Serializable]
public class BlobShadow : MonoBehaviour {
	
	public Transform objToFollow;
	
	public float xOffset;
	public float yOffset = 5;
	public float zOffset;
	
	private Vector3 vectorOffset;
	
	public BlobShadow() {
		// Built from initializer values, so the offset is (0, 5, 0) whatever the inspector later
		// sets.
		vectorOffset = new Vector3(xOffset, yOffset, zOffset);
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = vectorOffset + objToFollow.position;
		transform.LookAt(objToFollow.position);
	}
}
