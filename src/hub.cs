/*
 * On start, checks four level names against GameControl and deactivates the scene object named by
 * each won level plus "Win", counting those levels.
 */
using UnityEngine;
using System;

[Serializable]
public class hub : MonoBehaviour {
	
	public UnityScript.Lang.Array levels;
	private int levelsWon;
	public hub() {
		this.levels = new UnityScript.Lang.Array();
	}
	
	// Use this for initialization
	public void Start () {
		levels[0] = "level1";
		levels[1] = "level2";
		levels[2] = "level3";
		levels[3] = "instructions";
		doCheck();
		Debug.Log(GameObject.Find("GameControl").GetComponent<GameControl>().isLevelWon("instructions"));
	}
	
	public void doCheck () {
		// The bound of 4 matches the four names set in Start.
		for (int i = 0; i < 4; i++) {
			if (GameObject.Find("GameControl").GetComponent<GameControl>().isLevelWon(levels[i])){
				GameObject.Find(levels[i] + "Win").SetActiveRecursively(false);
				levelsWon++;
			}
		}
	}
}
