/*
 * Holds one static flag that stays set across scene loads.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	public static bool fromLevelComplete;
}
