/*
 * When shown, records the level result in PlayerPrefs: it unlocks the next level, adds the level
 * score plus earned XP to the stored money, saves this level's kills and score, and adds the score
 * to the total. OnEnable passes the page type, level and total score to the ad manager, and both
 * buttons go through the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour {
	
	public Text scoreTxt;
	public Text coinsTxt;
     public Text xpEarnedTxt;
	int levelScore;
	void Start () {
          // Level keys are numbered, so finishing selected level 2 unlocks the key for level 3.
          PlayerPrefs.SetString(GameData.level + (PlayerPrefs.GetInt(GameData.selectedLevel)+1),"unlocked");
		levelScore = LevelManager._instance.levelScore;
		scoreTxt.text = levelScore.ToString ();
          xpEarnedTxt.text = GameManager._instance.totalXp.ToString();
          PlayerPrefs.SetInt(GameData.totalMoney,(PlayerPrefs.GetInt(GameData.totalMoney) + levelScore + GameManager._instance.totalXp));
		coinsTxt.text = PlayerPrefs.GetInt(GameData.totalMoney).ToString();
          PlayerPrefs.SetInt(GameData.levelkill+PlayerPrefs.GetInt(GameData.selectedLevel) , GameManager.killCount);
          PlayerPrefs.SetInt(GameData.levelscore + PlayerPrefs.GetInt(GameData.selectedLevel), LevelManager._instance.levelScore);
          // Adds this level's score to the running total score.
          PlayerPrefs.SetInt(GameData.totalScore,(PlayerPrefs.GetInt(GameData.totalScore) + levelScore));
	}

    
     void OnEnable()
	{
		if(AdManager.instance)
		{
			print ("+++call add in level "+ (PlayerPrefs.GetInt(GameData.selectedLevel)));
			AdManager.instance.RunActions(AdManager.PageType.LC,PlayerPrefs.GetInt(GameData.selectedLevel) , PlayerPrefs.GetInt(GameData.totalScore , 0));
		}
	}
     


	public void ReplayGame()
	{
		Application.LoadLevel("Loading");
		Loading.nextlevel = "InGame";
	}

	public void ContinueGame()
	{
          MenuManager.fromLevelComplete = true;
		Application.LoadLevel("Loading");
		Loading.nextlevel = "Menu";
	}
}
