/*
 * Rolls the player by torque from the axis inputs, switching acceleration, spin damping, collider
 * material and ring colour between slow, fast and normal modes each physics step; the Awake
 * fade-in unlocks movement after one second, and LevelLink locks it again.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class Movement : MonoBehaviour {
	
	public int acceleration;
	public int normalAcceleration = 150;
	public float normalDampening = 1;
	
	public int slowAcceleration = 500;
	public float slowDampening = .1f;
	
	public int fastAcceleration = 300;
	public float fastDampening = .1f;
	
	public bool canMove;
	
	public GameObject ring1;
	public GameObject ring2;
	private Vector3 moveDirection;
	
	public PhysicMaterial normalMaterial;
	public PhysicMaterial slowMaterial;
	public PhysicMaterial fastMaterial;
	
	public Texture2D colorTex;
	
	public void Awake () {
		StartCoroutine(fade());
	}
	
	IEnumerator fade () {
		iTween.CameraFadeAdd(colorTex,10);
		iTween.CameraFadeFrom(1, 1);
		yield return new WaitForSeconds(1);
		canMove = true;
	}
	
	// Use this for initialization
	public void Start () {
		GameObject.Find("Sound Control").GetComponent<SoundControl>().AudioFadeIn(5);
	}
	
	public void FixedUpdate () {
		
		// F takes priority over G, and while canMove is false the slow settings apply whatever
		// keys are held.
		if (Input.GetKey(KeyCode.F) || canMove == false) {
			acceleration = slowAcceleration;
			// Scales spin every step: a factor of 0.1 keeps a tenth, 1 keeps all of it.
			rigidbody.angularVelocity = (rigidbody.angularVelocity * slowDampening);
			collider.sharedMaterial = slowMaterial;
			TweenRings(new Color(0, 0.25f, 0.2f));
		}
		else if (Input.GetKey(KeyCode.G)) {
			acceleration = fastAcceleration;
			rigidbody.angularVelocity = (rigidbody.angularVelocity * fastDampening);
			collider.sharedMaterial = fastMaterial;
			TweenRings(new Color(.4f, 1, 0));
		}
		else {
			acceleration = normalAcceleration;
			rigidbody.angularVelocity = (rigidbody.angularVelocity * normalDampening);
			collider.sharedMaterial = normalMaterial;
			TweenRings(new Color(0, 0.5f, 0));
		}
	
		// With the default normal acceleration of 150, full Horizontal input gives an x torque of
		// 150.
		moveDirection = new Vector3 (Input.GetAxis ("Horizontal") * acceleration, 0, Input.GetAxis("Vertical")*acceleration);
		if (canMove == true){
			rigidbody.AddTorque(moveDirection, ForceMode.Acceleration);
		}
	}
	
	public void TweenRings (Color col) {
		iTween.ColorUpdate(ring1, col, 1.5f);
		iTween.ColorUpdate(ring2, col, 1.5f);
	}
}
