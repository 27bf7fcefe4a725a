/*
 * Spawns pickups at spawn points picked at random from each array. Start schedules the first
 * rocket after 5 seconds, the first shield after 7 seconds and a capture flag after 1 second.
 * Further rockets and shields appear only when InstantiateAnotherRocket or
 * InstantiateAnotherShield is called, each after its own next...Time delay. InstantiateDropFlag
 * places a drop flag and shows the flag on the player's car.
 */
using UnityEngine;
public class InGamePowerManager : MonoBehaviour {
	public GameObject rocketPower;
	public Transform[] rocketPosses;
     public float nextRocketPowerTime;

	public GameObject shieldPower;
	public Transform[] shieldPosses;
     public float nextShieldPowerTime;

     public GameObject flagCapture;
	public Transform[] flagPosses;

     public GameObject flagDrop;
	public Transform[] flagDropPosses;
   
	public static InGamePowerManager _instance;
     
		int rocketRandomPos,shieldRandomPos,flagRandomPos, flagDropRandomPos;

	void Start () {
	
		_instance = this;
               Invoke("InstantiateRocket",5f);
               Invoke("InstantiateShield",7f);
                 if(flagDropPosses.Length >= 0){  
              Invoke("InstantiateFlag",1f);
                }
		
	}

	void InstantiateRocket()
	{
		// The integer form of Random.Range excludes the upper bound, so with 4 points the index
		// runs from 0 to 3. An empty array gives 0, which the indexing then rejects.
		rocketRandomPos = Random.Range(0,rocketPosses.Length);
		Instantiate(rocketPower,rocketPosses[rocketRandomPos].transform.position,rocketPosses[rocketRandomPos].transform.rotation);
	}

     public void InstantiateAnotherRocket()
     {
          Invoke("InstantiateRocket",nextRocketPowerTime);   
     }

	void InstantiateShield()
	{
		shieldRandomPos = Random.Range(0,shieldPosses.Length);
		Instantiate(shieldPower,shieldPosses[shieldRandomPos].transform.position,shieldPosses[shieldRandomPos].transform.rotation);
	}

     public void InstantiateFlag()
	{
		flagRandomPos = Random.Range(0,flagPosses.Length);
		if(flagCapture){
		Instantiate(flagCapture,flagPosses[flagRandomPos].transform.position,flagPosses[flagRandomPos].transform.rotation);
		}
	}
     
public void InstantiateDropFlag()
	{
		flagDropRandomPos = Random.Range(0,flagDropPosses.Length);
		Instantiate(flagDrop,flagDropPosses[flagDropRandomPos].transform.position,flagDropPosses[flagDropRandomPos].transform.rotation);
		GameManager._instance.playerCar.GetComponent<PlayerController>().playerFlag.SetActive(true);
	}

     public void InstantiateAnotherShield()
     {
          Invoke("InstantiateShield",nextShieldPowerTime);   
     }

}
