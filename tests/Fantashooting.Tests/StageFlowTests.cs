using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StageFlowTests
{
	/// <summary>
	/// Mission 101001 entered through the middle gate, which gives level 1 (see the first test).
	/// </summary>
	static ManagerStage Battle()
	{
		ManagerStage stage = StageSetup.Open(101001);
		StageSetup.ToBattle(stage);
		return stage;
	}

	// A sprite ("sprite gameplay 10") or a text ("3100") on screen.
	static bool Shown(string item) => GUIManager.Listing().Any(l => l.StartsWith(item + " ") || l.StartsWith("text ") && l.Split(' ', 6)[5] == item);

	// The save read back as the next start reads it (the lobby picks the role again).
	static void ReadSave()
	{
		int role = SAVEDATA.data.select_role;
		GameSaveLoad.Init();
		SAVEDATA.data.select_role = role;
	}

	// A tap where the screen shows a sprite ("gameplay 10"), as a person presses a button, and the frame after it.
	static void TapSprite(string sprite)
	{
		// Tokens 0–2 are "sprite", the name and its index, so r is x, y, width, height; a rect 100
		// 200 40 20 is tapped at (120, 210).
		float[] r = GUIManager.Listing().Single(l => l.StartsWith("sprite " + sprite + " ")).Split(' ').Skip(3).Select(float.Parse).ToArray();
		EngineHost.Tap(r[0] + r[2] / 2, r[1] + r[3] / 2);
		EngineHost.Run(0.1f);
	}

	/// <summary>
	/// The handler stays attached until the caller removes it, as each test does right after the
	/// tap that loads.
	/// </summary>
	static List<string> Loads()
	{
		List<string> loads = new List<string>();
		EngineHost.SceneLoaded += loads.Add;
		return loads;
	}

	// Job 1: the help overlay closes a half a tap; the type-0 mission's gates open, walking into one picks the level and the battle starts.
	[Fact]
	public void TheHelpClosesHalfByHalfThenAGatePicksTheLevelAndStartsTheBattle()
	{
		ManagerStage stage = StageSetup.Open(101001);
		EngineHost.Step();
		TapSprite("gameinfo 0");
		Assert.False(Shown("sprite gameinfo 0"));
		Assert.Equal(EM_STAGESTATE.help, stage.state);
		TapSprite("gameinfo 1");
		Assert.Equal(EM_STAGESTATE.level, stage.state);
		Assert.False(Shown("sprite gameinfo 1"));
		Assert.All(ManagerLevel.self.level_ai, gate => Assert.True(gate.collider.enabled));
		Assert.False(ManagerEnemyWave.self.enabled);
		// Pushed 0.9 of the stick's half size straight up, which leads into the middle gate.
		StageSetup.Stick(stage, 41, 0, 0.9f);
		// Capped at 150 frames so a gate never reached fails on the asserts below instead of
		// hanging.
		for (int i = 0; i < 150 && stage.state != EM_STAGESTATE.play; i++)
			EngineHost.Step();
		EngineHost.Up();
		EngineHost.Step();
		Assert.Equal(EM_STAGESTATE.play, stage.state);
		Assert.Equal(1, stage.level);
		Assert.True(ManagerEnemyWave.self.enabled);
		Assert.True(Shown("sprite gameplay 10"));
	}

	// Job 5: pausing saves the kills and stops time; resuming counts 3, 2, 1 on screen before play goes on (the footsteps,
	// ended before the pause, stay silent).
	[Fact]
	public void PauseStopsTimeAndResumesAfterACountdown()
	{
		ManagerStage stage = Battle();
		AudioSource steps = GameObject.Find("Sound#PlayerMove").GetComponent<AudioSource>();
		EngineHost.Run(1.5f);
		// The 4 kills live in the stage until the pause adds them to the saved total.
		stage.Set_Kill(4);
		int kills = SAVEDATA.getKill();
		TapSprite("gameplay 10");
		Assert.Equal(EM_STAGESTATE.pause, stage.state);
		Assert.Equal(kills + 4, SAVEDATA.getKill());
		// With time stopped, a further second of frames must leave Time.time unchanged.
		float time = Time.time;
		EngineHost.Run(1);
		Assert.Equal(time, Time.time);
		TapSprite("gameplay 33");
		List<string> counted = new List<string>();
		// Each number is recorded once, in the order it first shows; 300 frames is the cap on
		// waiting for play.
		for (int i = 0; i < 300 && stage.state != EM_STAGESTATE.play; i++)
		{
			foreach (string n in new[] { "3", "2", "1" })
				if (Shown(n) && !counted.Contains(n)) counted.Add(n);
			EngineHost.Step();
		}
		EngineHost.Run(0.1f);
		Assert.False(steps.isPlaying);
		Assert.Equal(new[] { "3", "2", "1" }, counted);
		Assert.Equal(EM_STAGESTATE.play, stage.state);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Time.time > time);
	}

	// Job 5: quitting from the pause menu goes back to the lobby with time running again.
	[Fact]
	public void QuittingFromPauseGoesToTheLobby()
	{
		Battle();
		List<string> loads = Loads();
		TapSprite("gameplay 10");
		TapSprite("gameplay 31");
		EngineHost.SceneLoaded -= loads.Add;
		Assert.Equal(new[] { "Scene_Lobby" }, loads);
		Assert.Equal(1, Time.timeScale);
	}

	// Job 6: buying gold and doubling it in the stage go to billing, which answers unpaid: nothing changes.
	[Fact]
	public void InStagePurchasesGoToBillingAndUnpaidChangeNothing()
	{
		ManagerStage stage = Battle();
		// After the unpaid double, the saved gold grows only by these 10 and the rate stays 1.
		stage.Set_Gold(10);
		int gold = SAVEDATA.data.AllGold();
		TapSprite("gameplay 58");
		Assert.Equal(EM_STAGESTATE.pause, stage.state);
		StageSetup.Tap(ChinaMobileTool.self.buttonTouch, 1);
		EngineHost.Step();	// the billing answers on the next frame
		Assert.False(Shown("sprite panel5000Coin"));
		TapSprite("gameplay 57");
		Assert.True(Shown("sprite panelCoinDouble 0"));
		StageSetup.Tap(ChinaMobileTool.self.buttonTouch, 1);
		EngineHost.Step();	// the billing answers on the next frame
		Assert.Equal(gold + 10, SAVEDATA.data.AllGold());
		Assert.Equal(1, stage.tmpData.goldRate);
		Assert.Equal(10, stage.tmpData.gold);
		Assert.True(Shown("sprite gameplay 57"));
	}

	// Job 7: the result counts kills and gold into a score, saves it as the high score, earns the level's star, grants the
	// rewards the score reaches (each as many times as its score_each fits, up to max) and saves them; the seventh play
	// asks for a rating. A replay with a lower score keeps the high score and gets the rewards of the steps it reaches only.
	[Fact]
	public void TheResultScoresSavesTheHighScoreStarAndRewardsThenReplays()
	{
		ManagerStage stage = Battle();
		// Set to 6 so this result counts as the seventh play and asks for a rating: (7, 1).
		ManagerRate.rate_count = 6;
		stage.Set_Kill(3100);
		stage.Set_Gold(300);
		stage.GameOver();
		EngineHost.Run(20);
		// 300 gold shows as 30, so the total is 3100 + 30 = 3130.
		foreach (string line in new[] { "Kills", "Gold", "3100", "30", "Total score", "High score", "3130", "You got a star!", "x3", "x1" })
			Assert.True(Shown(line), line);
		ReadSave();
		Assert.Equal(3130, SAVEDATA.data.GetHighScore(stage.map));
		Assert.Equal(3 + 3, SAVEDATA.data.list_ownitem.Single(i => i.id == 1007).count);
		Assert.NotEqual(0, SAVEDATA.data.HasRole(6020002));
		// The star is kept per role and per mission id plus level: 101001 at level 1 is 101002.
		Assert.True(SAVEDATA.IsStarGet(SAVEDATA.data.select_role, 101002));
		Assert.Equal((7, 1), (ManagerRate.rate_count, ManagerRate.rate));

		TapSprite("gameplay 36");
		// The replay builds a new stage, so the old reference is stale.
		stage = ManagerStage.self;
		StageSetup.ToBattle(stage);
		stage.Set_Kill(150);
		stage.GameOver();
		EngineHost.Run(20);
		Assert.True(Shown("150"));
		// At 150 points only one reward step is reached, so a single reward icon shows.
		Assert.Single(GUIManager.Listing(), l => l.StartsWith("sprite iconreward00 "));
		Assert.False(Shown("You got a star!"));
		Assert.True(Shown("sprite gameplay 35"));
		ReadSave();
		Assert.Equal(3130, SAVEDATA.data.GetHighScore(stage.map));
		Assert.Equal(6 + 1, SAVEDATA.data.list_ownitem.Single(i => i.id == 1007).count);
		List<string> loads = Loads();
		TapSprite("gameplay 35");
		EngineHost.SceneLoaded -= loads.Add;
		Assert.Equal(new[] { "Scene_Lobby" }, loads);
	}

	// Job 7: through the right gate the mission is played at level 2 (101003): the score is judged against the third star score,
	// the result says the star is got, the analytics carry 101003, and the lobby's map page lights the map's third star.
	[Fact]
	public void ThroughTheRightGateTheThirdStarScoreWinsTheThirdStarLitOnTheMapPage()
	{
		ManagerStage stage = StageSetup.Open(101001);
		// Pushing 0.7 right and 0.6 up leads into the right gate, level 2.
		StageSetup.ToBattle(stage, 0.7f, 0.6f);
		Assert.Equal(2, stage.level);
		// Exactly the third star score (index 2) of map 101 for the role in play.
		stage.Set_Kill(PLAYERROLEINFO.GetData(SAVEDATA.data.select_role).GetStarNeedScore(101)[2]);
		// The console is captured to read the analytics lines.
		TextWriter console = System.Console.Out;
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		stage.GameOver();
		EngineHost.Run(20);
		// Restored and echoed before any assert, so a failure still leaves the console working and
		// the output visible.
		System.Console.SetOut(console);
		console.Write(output);
		Assert.Contains("Kill / Rookie_101003", output.ToString());
		Assert.True(Shown("You got a star!"));
		TapSprite("gameplay 35");
		EngineHost.Run(0.5f);
		TapSprite("role00 4");
		EngineHost.Run(0.3f);
		Assert.True(Shown("sprite role00 31") && !Shown("sprite role00 29") && !Shown("sprite role00 30"));
	}
}
