/*
 * Lets the player step through the cars one at a time, showing each car with its spec panel, and
 * buy or play it. The stored selection is one-based while carIndx is zero-based. OnNext and OnPrev
 * wrap carIndx and redraw through SetCar, which calls CheckIndx to switch the price, play and
 * unlock buttons from the car's stored unlock flag. CheckBuy records an unlock and its cost in
 * PlayerPrefs, and LoadGame saves the choice as one-based before loading.
 */
using UnityEngine;
using UnityEngine.UI; 

public class GarageSelection : MonoBehaviour
{
	public GameObject garageBase;
	public GameObject[] allCars;
	public GameObject pricePatch,playBtn,unlockAllCarsBtn;  
	public Text priceText,totalMoneyText;
	public int[] carCosts;
	public GameObject[] carSpecs;
	int carIndx;
	bool canClick;
	// Use this for initialization
	void Start () {

		totalMoneyText.text = PlayerPrefs.GetInt(GameData.totalMoney).ToString ();
		SetCar ();
		canClick = true; 

		print(PlayerPrefs.GetInt(GameData.selectedCar));
		// A stored 3 gives index 2, while a stored 0 or 1 both end at index 0.
		carIndx = PlayerPrefs.GetInt(GameData.selectedCar) - 1;
		
		if(carIndx <= 0)
		{
			carIndx = 0;
		}

		print("car indx " + carIndx);
		CheckIndx ();
		SetCar ();

	}

	// Update is called once per frame
	void Update () {
	
	}

	void SetCar()
	{
		// carSpecs must be at least as long as allCars, since both are indexed by a.
		for(int a = 0; a < allCars.Length;a++)
		{
			allCars[a].SetActive(false);
			carSpecs[a].SetActive(false);
		}

		carSpecs [carIndx].SetActive (true);
		allCars [carIndx].SetActive (true);
		CheckIndx ();

	}

	void WaitForNextClick()
	{
		canClick = true;
	}
	public void OnNext()
	{
		if(canClick)
		{
			canClick = false;
			carIndx++;

			// With 5 cars, moving forward from index 4 wraps to 0.
			if(carIndx >= allCars.Length)
			{
				carIndx = 0;
			}
			Invoke("SetCar",0);
			Invoke ("WaitForNextClick", 0);
		}

	}

	public void OnPrev()
	{
		
		if(canClick)
		{
			canClick = false;
			carIndx--;

			if(carIndx < 0)
			{
				carIndx = allCars.Length-1;
			}
			Invoke("SetCar",0);
			Invoke ("WaitForNextClick", 0);
		}
	}

	public void LoadGame()
	{ print (carIndx + 1);
		PlayerPrefs.SetInt(GameData.selectedCar,(carIndx + 1));  
		Application.LoadLevel("Loading");
		Loading.nextlevel = "InGame";
	}

	void CheckIndx()
	{
		if (PlayerPrefs.GetString (GameData.car + carIndx) == "unlocked") {
			print ("this car is unlocked");
			pricePatch.SetActive(false);
			playBtn.SetActive (true);
			unlockAllCarsBtn.SetActive(false);
		} else {
			print ("this car is locked***");
			pricePatch.SetActive(true);
			playBtn.SetActive (false);
			unlockAllCarsBtn.SetActive(true);
		}

		priceText.text = carCosts [carIndx].ToString ();
	}

	public void CheckBuy()
	{
		// Buys only a car that is both affordable and not yet unlocked. Anything else, including a
		// car already owned, goes to the ad manager's BuyItem call.
		if(PlayerPrefs.GetInt(GameData.totalMoney) >= carCosts[carIndx] && PlayerPrefs.GetString (GameData.car + carIndx) != "unlocked")
		{
			print ("can buy this car");
			PlayerPrefs.SetString (GameData.car + carIndx, "unlocked");
			playBtn.SetActive (true);
			unlockAllCarsBtn.SetActive(false);
			pricePatch.SetActive(false);
			PlayerPrefs.SetInt(GameData.totalMoney, PlayerPrefs.GetInt(GameData.totalMoney) - carCosts[carIndx]);
			totalMoneyText.text = PlayerPrefs.GetInt(GameData.totalMoney).ToString ();
			GameData.SetSelectedCar(carIndx);
				print("selected car is "	+ GameData.GetSelectedCar());
		}
		else
		{   
			print("not enough money");
			AdManager.instance.BuyItem(1,true,null);
		}
	}
}
