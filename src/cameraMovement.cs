using UnityEngine;
using System;

[Serializable]
public class CameraMovement : MonoBehaviour {
	
	public Transform objToFollow;
	
	public float xOffset = 10;
	public float yOffset = 10;
	public float zOffset = 10;
	
	private Vector3 vectorOffset;
	
	public float drag = 10;
	
	public CameraMovement() {
		vectorOffset = new Vector3(xOffset, yOffset, zOffset);
	}
	
	void FixedUpdate () {
		// The camera eases toward the followed object's position plus the offset captured at construction, so
		// inspector edits to the offsets after construction are not used here.
		Vector3 target = vectorOffset + objToFollow.position;
		transform.position = Vector3.Lerp(transform.position, target, Time.deltaTime * drag);	
		transform.LookAt(objToFollow.position);
	}
}
