using System.IO;
using UnityEngine;

// Scene_Stage from the player's scene table, entered as the lobby leaves it: the boot scene run on a fresh save, the mission chosen.
// Reset leaves the game's statics: those of a new process, and what an earlier stage's OnDestroy empties, are set back first.
public static class StageSetup
{
	public static ManagerStage Open(int mission, System.Action lobby = null)
	{
		// A new empty folder each time, so every open starts from a fresh save.
		EngineHost.DataFolder = Directory.CreateTempSubdirectory().FullName;
		NewProcess.Reset();
		Scenes.Define();
		EngineHost.Start(Scenes.Boot);
		EngineHost.Step();
		// Chosen after boot and before the stage loads, as the lobby does; the optional hook runs
		// in between.
		MISSIONINFO.choose_mission = MISSIONINFO.GetData(mission);
		lobby?.Invoke();
		Application.LoadLevel("Scene_Stage");
		EngineHost.Step();
		EngineHost.Step();
		return ManagerStage.self;
	}

	// From the help overlay into the battle: both halves closed, then the player walks into a difficulty gate (the middle one
	// straight up, or the one the move stick's push leads to).
	public static void ToBattle(ManagerStage stage, float dx = 0, float dy = 0.9f)
	{
		stage.CloseHelp(true);
		stage.CloseHelp(false);
		EngineHost.Step();
		Stick(stage, 41, dx, dy);
		for (int i = 0; i < 150 && stage.state != EM_STAGESTATE.play; i++)
			EngineHost.Step();
		EngineHost.Up();
		EngineHost.Step();
	}

	// A touch held on an on-screen stick's sprite, pushed (dx, dy) of its half size from the centre.
	public static void Stick(ManagerStage stage, int sprite, float dx, float dy)
	{
		// Y is measured from Screen.height, so the rect and the touch count y from opposite edges;
		// height 640, r.y 500, r.height 100, dy 0.9 gives 140 + 45 = 185.
		Rect r = stage.mgrinfo_ui.list_sprite[sprite].GetOrgRect();
		EngineHost.Down(r.x + dx * r.width / 2, Screen.height - r.y + dy * r.height / 2);
	}

	// A tap on the centre of one of the stage's touch rectangles.
	public static void Tap(ButtonTouch buttons, int index)
	{
		Rect r = buttons.touchRect[index].rect;
		EngineHost.Tap(r.x + r.width / 2, r.y + r.height / 2);
		// Two frames pass after the tap.
		EngineHost.Step();
		EngineHost.Step();
	}
}
