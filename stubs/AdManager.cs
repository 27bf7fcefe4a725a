// A plain stand-in for the ad and in-app purchase service: it shows no ad and sells nothing.
using UnityEngine;

public class AdManager : MonoBehaviour {
	public static AdManager instance;
	public enum PageType { LC }

	void Awake () {
		instance = this;
	}

	public void RunActions (PageType page, int level, int score)
	{
		print("no ad shown for page " + page + ", level " + level + ", total score " + score);
	}

	public void BuyItem (int item, bool consumable, System.Action onPurchased)
	{
		print("item " + item + " not bought: unpaid");
	}
}
