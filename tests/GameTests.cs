/*
 * xUnit tests that capture console output, clear PlayerPrefs and register the scene builders again
 * before each test. Each test then drives scenes through Program.Do and checks visibility, texts,
 * PlayerPrefs and printed lines. Parallel runs are off because the engine stub, PlayerPrefs and
 * console output are static and shared. Each Do runs at least one frame, so an assertion after a
 * Do sees a built scene and started scripts.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test drives the scenes through the example's host, as the README's start does.
public class GameTests {
	StringWriter output = new StringWriter();

	public GameTests () {
		System.Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Program.Setup();
	}

	static T Find<T> () where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }

	/// <summary>
	/// Gives the index of the first active object, or -1 if none is active, which the tests read as
	/// the selected car or captured flag.
	/// </summary>
	static int Shown (GameObject[] objects) { return System.Array.FindIndex(objects, o => o.activeSelf); }

	bool Printed (string text) { return output.ToString().Contains(text); }

	/// <summary>
	/// Matches a clone line at any of the points, using the stub's "(x, y, z)" position format.
	/// </summary>
	bool PrintedAt (string name, Transform[] points) { return points.Any(p => Printed(name + "(Clone) at " + p.position)); }

	[Fact]
	public void GarageOpensOnCoinsAndSavedCar () {
		Program.Do("Garage");
		Assert.Equal(0, Shown(Find<GarageSelection>().allCars));
		PlayerPrefs.SetInt(GameData.totalMoney, 700);
		// The selection is stored one-based, so 3 means index 2, the car costing 1000.
		PlayerPrefs.SetInt(GameData.selectedCar, 3);
		PlayerPrefs.SetString(GameData.car + 2, "unlocked");
		Program.Do("Garage");
		var g = Find<GarageSelection>();
		Assert.Equal(2, Shown(g.carSpecs));
		Assert.Equal("700", g.totalMoneyText.text);
		Assert.Equal("1000", g.priceText.text);
		Assert.True(g.playBtn.activeSelf);
	}

	[Fact]
	public void NextAndPrevWrapAndIgnoreASecondPressInOneFrame () {
		Program.Do("Garage");
		var g = Find<GarageSelection>();
		Program.Do("GarageSelection.OnPrev");
		Assert.Equal(2, Shown(g.carSpecs));
		Program.Do("GarageSelection.OnNext");
		Assert.Equal(0, Shown(g.allCars));
		// Two presses with no frame between them, then one frame from Time.Run(0); only one step
		// is expected, landing on car 1.
		g.OnNext();
		g.OnNext();
		Time.Run(0);
		Assert.Equal(1, Shown(g.allCars));
	}

	[Fact]
	public void BuyTakesThePriceOnceOrGoesToTheUnpaidStore () {
		// With 500 coins, car 1 costs 300. A second CheckBuy must still leave 200, and then car 2
		// at 1000 leaves the coins unchanged and reaches the stub's unpaid purchase.
		PlayerPrefs.SetInt(GameData.totalMoney, 500);
		Program.Do("Garage");
		Program.Do("GarageSelection.OnNext");
		Program.Do("GarageSelection.CheckBuy");
		Program.Do("GarageSelection.CheckBuy");
		var g = Find<GarageSelection>();
		Assert.Equal("200", g.totalMoneyText.text);
		Assert.True(g.playBtn.activeSelf);
		Program.Do("GarageSelection.OnNext");
		Program.Do("GarageSelection.CheckBuy");
		Assert.Equal(200, PlayerPrefs.GetInt(GameData.totalMoney));
		Assert.False(g.playBtn.activeSelf);
		Assert.True(Printed("item 1 not bought: unpaid"));
		Program.Do("Garage");
		Assert.Equal(1, Shown(Find<GarageSelection>().allCars));
	}

	[Fact]
	public void PlaySavesTheCarAndGoesThroughLoadingToTheMatch () {
		Program.Do("Garage");
		Program.Do("GarageSelection.OnNext");
		Program.Do("GarageSelection.LoadGame");
		// Index 1 is saved one-based as 2. Within this Do's frame the Loading scene is built and
		// its Start already asks for InGame.
		Assert.Equal(2, PlayerPrefs.GetInt(GameData.selectedCar));
		Assert.Equal("InGame", Application.loadedLevelName);
	}

	[Fact]
	public void PowerUpsAppearOnTimeAtTheirSpawnPoints () {
		Program.Do("InGame");
		var p = Find<InGamePowerManager>();
		// Each run brackets a spawn: nothing before the step, then a clone at one of that field's
		// points after it.
		Time.Run(0.5f);
		Assert.False(Printed("flag(Clone)"));
		Time.Run(0.5f);
		Assert.True(PrintedAt("flag", p.flagPosses));
		Time.Run(3.5f);
		Assert.False(Printed("rocket power"));
		Time.Run(0.5f);
		Assert.True(PrintedAt("rocket power", p.rocketPosses));
		Time.Run(1.5f);
		Assert.False(Printed("shield power"));
		Time.Run(0.5f);
		Assert.True(PrintedAt("shield power", p.shieldPosses));
		Program.Do("InGamePowerManager.InstantiateDropFlag");
		Assert.True(PrintedAt("flag drop", p.flagDropPosses));
		Assert.True(Find<PlayerController>().playerFlag.activeSelf);
		// With no flag prefab, InstantiateFlag must print nothing at all.
		p.flagCapture = null;
		output.GetStringBuilder().Clear();
		p.InstantiateFlag();
		Assert.Equal("", output.ToString());
	}

	[Fact]
	public void HudButtonsActThroughGameManager () {
		Program.Do("InGame");
		var h = Find<Hud>();
		var p = Find<InGamePowerManager>();
		// Shortened delays put the next rocket between 1.5 and 1.75 seconds and the shield after
		// 1.75 but by 2.75 seconds.
		p.nextRocketPowerTime = 2;
		p.nextShieldPowerTime = 2.5f;
		Program.Do("Hud.Shoot");
		Program.Do("Hud.Shield");
		Program.Do("Hud.Boost");
		Program.Do("Hud.EnableFlag 1");
		// The car's transform is never moved, so the rocket appears at the origin.
		Assert.True(Printed("rocket(Clone) at (0, 0, 0)"));
		Assert.False(h.shootButton.activeSelf || h.shieldButton.activeSelf);
		Assert.True(Find<PlayerController>().playerShield.activeSelf);
		Assert.Equal(0, h.nosBar.fillAmount);
		Assert.Equal(1, Shown(h.captureFlagImages));
		Time.Run(1.5f);
		Assert.False(Printed("rocket power"));
		Time.Run(0.25f);
		Assert.True(Printed("rocket power"));
		Assert.False(Printed("shield power"));
		Time.Run(1);
		Assert.True(Printed("shield power"));
	}

	[Fact]
	public void LevelCompleteRewardsAndRecords () {
		// Level 2, 100 coins and a total score of 1000. After "LevelComplete 500 120 3", coins
		// show 720, which matches 100 + 500 + 120. The total becomes 1500, while the ad line
		// carries the earlier 1000.
		PlayerPrefs.SetInt(GameData.selectedLevel, 2);
		PlayerPrefs.SetInt(GameData.totalMoney, 100);
		PlayerPrefs.SetInt(GameData.totalScore, 1000);
		Program.Do("InGame");
		Program.Do("LevelComplete 500 120 3");
		var l = Find<LevelComplete>();
		Assert.Equal("unlocked", PlayerPrefs.GetString(GameData.level + 3));
		Assert.Equal(new[] { "500", "120", "720" }, new[] { l.scoreTxt.text, l.xpEarnedTxt.text, l.coinsTxt.text });
		Assert.Equal(3, PlayerPrefs.GetInt(GameData.levelkill + 2));
		Assert.Equal(500, PlayerPrefs.GetInt(GameData.levelscore + 2));
		Assert.Equal(1500, PlayerPrefs.GetInt(GameData.totalScore));
		Assert.True(Printed("page LC, level 2, total score 1000"));
		// With no AdManager instance, a second completion must show no ad line.
		AdManager.instance = null;
		output.GetStringBuilder().Clear();
		Program.Do("LevelComplete 0 0 0");
		Assert.False(Printed("page LC"));
	}

	[Fact]
	public void ReplayAndContinueGoThroughLoading () {
		Program.Do("InGame");
		Program.Do("LevelComplete 0 0 0");
		// Replay reaches InGame through Loading within one Do. Continue targets Menu, which has no
		// builder, so only the loaded line prints.
		Program.Do("LevelComplete.ReplayGame");
		Assert.Equal("InGame", Application.loadedLevelName);
		Program.Do("LevelComplete 0 0 0");
		Program.Do("LevelComplete.ContinueGame");
		Assert.True(MenuManager.fromLevelComplete);
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
