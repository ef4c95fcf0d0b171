/*
 * Sets the rigidbody's angular velocity from three inspector values every physics step, overriding
 * any other spin.
 */
using UnityEngine;
using System;

[Serializable]
public class ObjectRotation : MonoBehaviour {
	
	public float xRotation;
	public float yRotation;
	public float zRotation;
	
	void FixedUpdate () {
		rigidbody.angularVelocity = new Vector3 (xRotation,yRotation,zRotation);
	}
}
