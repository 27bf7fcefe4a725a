/*
 * Holds the in-game HUD widgets behind a static _instance that Start sets, and forwards the shoot,
 * shield and boost buttons to GameManager._instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hud : MonoBehaviour {
   public Image healthBar;
   
	public Text killCountTxt;
   public Text levelScoreTxt;
   public Text rankTxt;
	public static Hud _instance;
	public GameObject shootButton,shieldButton;
   public GameObject[] captureFlagsObjects;
   public GameObject[] captureFlagImages;
   public Image nosBar;
   public GameObject driveBtn,reverseBtn;
   public Text xpDisplayTxt;
   
   void Start () {
      
      _instance = this;
   }

   /// <summary>
   /// flagNum must be a valid index into captureFlagImages.
   /// </summary>
   public void EnableFlag(int flagNum)
   {
       captureFlagImages[flagNum].SetActive(true);
   }
   void Update () {
	
	}

    public void Shoot()
    {
	    GameManager._instance.Shoot();
    }

    public void Shield()
    {
	    GameManager._instance.Shield();
    }

    public void Boost()
    {
	    GameManager._instance.Boost();
    }
}
