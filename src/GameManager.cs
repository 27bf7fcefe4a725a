/*
 * Holds the match's player car and rocket prefab behind a static instance set on Start. Shoot
 * spawns a rocket at the car and Shield turns on the car's shield; each hides its Hud button and
 * asks InGamePowerManager for another. Boost empties the nos bar.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager _instance;
	public GameObject playerCar, rocket;
	public int totalXp;
	public static int killCount;

	void Start () {
		_instance = this;
	}

	public void Shoot()
	{
		Instantiate(rocket, playerCar.transform.position, playerCar.transform.rotation);
		Hud._instance.shootButton.SetActive(false);
		InGamePowerManager._instance.InstantiateAnotherRocket();
	}

	public void Shield()
	{
		playerCar.GetComponent<PlayerController>().playerShield.SetActive(true);
		Hud._instance.shieldButton.SetActive(false);
		InGamePowerManager._instance.InstantiateAnotherShield();
	}

	public void Boost()
	{
		Hud._instance.nosBar.fillAmount = 0;
	}
}
