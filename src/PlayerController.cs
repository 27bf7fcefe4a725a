/*
 * Holds the car's flag and shield objects for other scripts to show.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	public GameObject playerFlag, playerShield;
}
