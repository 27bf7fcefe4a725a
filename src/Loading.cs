/*
 * Starting this scene at once loads the scene that the static nextlevel names.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	public static string nextlevel;

	void Start () {
		Application.LoadLevel(nextlevel);
	}
}
