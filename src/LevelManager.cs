/*
 * Keeps the level score, reachable through the static instance after Start.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public static LevelManager _instance;
	public int levelScore;

	void Start () {
		_instance = this;
	}
}
