// The host: builds the scenes, wires their fields as the editor would, runs frames and passes on input.
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Creates a named object; passing false starts it hidden, and the stub prints that change.
	/// </summary>
	static GameObject Obj (string name, bool active = true) {
		var o = new GameObject(name);
		o.SetActive(active);
		return o;
	}

	static Text Txt (string name) {
		return new GameObject(name).AddComponent<Text>();
	}

	/// <summary>
	/// Builds one spawn point per value x, placed at (x, 0, 2x). For example, At(10, 20) gives
	/// points at (10, 0, 20) and (20, 0, 40), the positions that the tests look for in printed
	/// clone lines.
	/// </summary>
	static Transform[] At (params float[] xs) {
		return System.Array.ConvertAll(xs, x => { var t = new GameObject("point").transform; t.position = new Vector3(x, 0, x * 2); return t; });
	}

	/// <summary>
	/// Registers one builder per scene name; Application.Build runs it when that scene loads, and
	/// it fills the fields the editor would. The AdManager is made here, outside every builder, so
	/// its static instance outlasts scene loads.
	/// </summary>
	public static void Setup () {
		new GameObject("AdManager").AddComponent<AdManager>();
		Application.scenes["Garage"] = () => {
			var g = new GameObject("Garage").AddComponent<GarageSelection>();
			// The three car arrays and the cost array line up by index, so car 2 costs 1000.
			g.allCars = new[] { Obj("car 1"), Obj("car 2"), Obj("car 3") };
			g.carSpecs = new[] { Obj("specs 1"), Obj("specs 2"), Obj("specs 3") };
			g.carCosts = new[] { 0, 300, 1000 };
			g.priceText = Txt("price");
			g.totalMoneyText = Txt("coins");
			g.pricePatch = Obj("price patch");
			g.playBtn = Obj("play button");
			g.unlockAllCarsBtn = Obj("unlock all cars button");
		};
		Application.scenes["Loading"] = () => new GameObject("Loading").AddComponent<Loading>();
		Application.scenes["InGame"] = () => {
			var h = new GameObject("Hud").AddComponent<Hud>();
			h.shootButton = Obj("shoot button");
			h.shieldButton = Obj("shield button");
			h.nosBar = new GameObject("nos bar").AddComponent<Image>();
			h.captureFlagImages = new[] { Obj("captured flag 0", false), Obj("captured flag 1", false) };
			var p = new GameObject("InGamePowerManager").AddComponent<InGamePowerManager>();
			p.rocketPower = Obj("rocket power");
			p.shieldPower = Obj("shield power");
			p.flagCapture = Obj("flag");
			p.flagDrop = Obj("flag drop");
			p.rocketPosses = At(10, 20);
			p.shieldPosses = At(30, 40);
			p.flagPosses = At(50);
			p.flagDropPosses = At(60);
			p.nextRocketPowerTime = 10;
			p.nextShieldPowerTime = 15;
			// The same car object becomes GameManager.playerCar, which lets GameManager.Shield
			// reach playerShield through GetComponent.
			var car = new GameObject("player car");
			var player = car.AddComponent<PlayerController>();
			player.playerFlag = Obj("player flag", false);
			player.playerShield = Obj("player shield", false);
			var m = new GameObject("GameManager").AddComponent<GameManager>();
			m.playerCar = car;
			m.rocket = Obj("rocket");
			new GameObject("LevelManager").AddComponent<LevelManager>();
		};
	}

	static void Main () {
		Setup();
		Do("Garage");
		// Runs one command for each input line until input ends.
		for (string line; (line = System.Console.ReadLine()) != null;) Do(line);
	}

	/// <summary>
	/// Commands: "wait N" runs N seconds of frames; "LevelComplete score xp kills" sets those
	/// values and builds the panel; "Type.Method [int]" calls a public method on the first live
	/// script of that type; any other word is a scene name. Every command ends in Time.Run, so at
	/// least one frame runs.
	/// </summary>
	public static void Do (string line) {
		string[] w = line.Split(' ');
		float wait = 0;
		if (w[0] == "wait") {
			wait = float.Parse(w[1]);
		} else if (w[0] == "LevelComplete") {
			// The static instances are set in Start, so an InGame scene must have run a frame
			// before this command.
			LevelManager._instance.levelScore = int.Parse(w[1]);
			GameManager._instance.totalXp = int.Parse(w[2]);
			GameManager.killCount = int.Parse(w[3]);
			// AddComponent runs Awake at once, but Start waits for the frame below, so the texts
			// set next are in place by then.
			var panel = new GameObject("level complete").AddComponent<LevelComplete>();
			panel.scoreTxt = Txt("score");
			panel.xpEarnedTxt = Txt("xp earned");
			panel.coinsTxt = Txt("coins");
		} else if (w[0].Contains(".")) {
			string[] call = w[0].Split('.');
			var script = Object.FindObjectOfType(System.Type.GetType(call[0]));
			// An optional second word is parsed as the single int argument, as in "Hud.EnableFlag
			// 1".
			script.GetType().GetMethod(call[1]).Invoke(script, w.Length > 1 ? new object[] { int.Parse(w[1]) } : null);
		} else {
			// This only requests the scene; the frame in Time.Run builds it.
			Application.LoadLevel(w[0]);
		}
		Time.Run(wait);
	}
}
