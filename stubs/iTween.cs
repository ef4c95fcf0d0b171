// Stand-in for the iTween tween library: the calls the scripts make, eased linearly and advanced
// once a frame step. A new tween on an object replaces the one running there.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	float time;
	int steps;
	Action<float> apply;

	// apply takes the share of the way done, 0 to 1.
	static void Tween (GameObject target, float time, Action<float> apply) {
		target.components.Remove(target.GetComponent<iTween>());
		iTween tween = target.AddComponent<iTween>();
		tween.time = time;
		tween.apply = apply;
	}

	void Update () {
		float done = Math.Min(++steps * Time.step / time, 1);
		apply(done);
		if (done >= 1) {
			gameObject.components.Remove(this);
		}
	}

	static void AlphaTo (GameObject target, float alpha, float time) {
		Material m = target.GetComponent<Renderer>().material;
		float from = m.color.a;
		Tween(target, time, done => m.color.a = from + (alpha - from) * done);
	}

	public static void CameraFadeAdd (Texture2D texture, int depth) {
		if (GameObject.Find("Screen Fade") == null) {
			new GameObject("Screen Fade").AddComponent<Renderer>().material.color = new Color(0, 0, 0, 0);
		}
	}

	public static void CameraFadeTo (float amount, float time) {
		AlphaTo(GameObject.Find("Screen Fade"), amount, time);
	}

	public static void CameraFadeFrom (float amount, float time) {
		GameObject.Find("Screen Fade").GetComponent<Renderer>().material.color.a = amount;
		CameraFadeTo(0, time);
	}

	public static void FadeTo (GameObject target, Hashtable args) {
		AlphaTo(target, (float) args["alpha"], (float) args["time"]);
	}

	public static void AudioTo (GameObject target, float volume, float pitch, float time) {
		AudioSource a = target.GetComponent<AudioSource>();
		float fromVolume = a.volume, fromPitch = a.pitch;
		Tween(target, time, done => {
			a.volume = fromVolume + (volume - fromVolume) * done;
			a.pitch = fromPitch + (pitch - fromPitch) * done;
		});
	}

	// Called every step: one step's share of the way toward the colour.
	public static void ColorUpdate (GameObject target, Color color, float time) {
		Material m = target.GetComponent<Renderer>().material;
		Color c = m.color;
		float share = Time.step / time;
		m.color = new Color(c.r + (color.r - c.r) * share, c.g + (color.g - c.g) * share, c.b + (color.b - c.b) * share, c.a + (color.a - c.a) * share);
	}

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}
}
