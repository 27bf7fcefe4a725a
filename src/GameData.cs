using UnityEngine;

// PlayerPrefs keys; car, level, levelkill and levelscore are followed by a number.
public class GameData {
	public const string totalMoney = "totalMoney", totalScore = "totalScore", selectedCar = "selectedCar", selectedLevel = "selectedLevel";
	public const string car = "car", level = "level", levelkill = "levelkill", levelscore = "levelscore";

	// The selection is saved one-based, as GarageSelection.Start reads it.
	public static void SetSelectedCar(int carIndx)
	{
		PlayerPrefs.SetInt(selectedCar, carIndx + 1);
	}

	public static int GetSelectedCar()
	{
		return PlayerPrefs.GetInt(selectedCar) - 1;
	}
}
