using UnityEngine;
using System;

[Serializable]
public class billboard : MonoBehaviour {

	public Camera target;
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(target.transform.position);
	}
}
