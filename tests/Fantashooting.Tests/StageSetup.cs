using System.IO;
using UnityEngine;

// Scene_Stage as the player builds it, entered as the lobby leaves it: the boot's setup done on a fresh save, the mission chosen.
// Reset leaves the game's statics: what the boot adds to and what an earlier stage left (its OnDestroy) are emptied first.
public static class StageSetup
{
	public static ManagerStage Open(int mission, System.Action lobby = null)
	{
		EngineHost.DataFolder = Directory.CreateTempSubdirectory().FullName;
		EngineHost.Reset();
		NewProcess.Reset();
		EnemyAI.Release();
		ManagerObjPool.Release();
		GameObject boot = new GameObject("ManagerBegin");
		((ManagerBegin)boot.AddComponent(typeof(ManagerBegin))).Start();
		boot.active = false;
		MISSIONINFO.choose_mission = MISSIONINFO.GetData(mission);
		lobby?.Invoke();
		EngineHost.DefineScene("Scene_Stage", Stage);
		Application.LoadLevel("Scene_Stage");
		EngineHost.Step();
		EngineHost.Step();
		return ManagerStage.self;
	}

	// From the help overlay into the battle: both halves closed, then the player walks up into a difficulty gate.
	public static void ToBattle(ManagerStage stage)
	{
		stage.CloseHelp(true);
		stage.CloseHelp(false);
		EngineHost.Step();
		Stick(stage, 41, 0, 0.9f);
		for (int i = 0; i < 150 && stage.state != EM_STAGESTATE.play; i++)
			EngineHost.Step();
		EngineHost.Up();
		EngineHost.Step();
	}

	// A touch held on an on-screen stick's sprite, pushed (dx, dy) of its half size from the centre.
	public static void Stick(ManagerStage stage, int sprite, float dx, float dy)
	{
		Rect r = stage.mgrinfo_ui.list_sprite[sprite].GetOrgRect();
		EngineHost.Down(r.x + dx * r.width / 2, Screen.height - r.y + dy * r.height / 2);
	}

	// A tap on the centre of one of the stage's touch rectangles.
	public static void Tap(ButtonTouch buttons, int index)
	{
		Rect r = buttons.touchRect[index].rect;
		EngineHost.Tap(r.x + r.width / 2, r.y + r.height / 2);
		EngineHost.Step();
		EngineHost.Step();
	}

	static T Add<T>(GameObject owner) where T : Component => (T)owner.AddComponent(typeof(T));

	static GameObject Camera(string name)
	{
		GameObject camera = new GameObject(name);
		Add<Camera>(camera);
		return camera;
	}

	static void Stage()
	{
		Camera("GUICameraL8");
		GameObject gui = new GameObject("GUI");
		Add<GUIManager>(gui);
		ImageLoad load = Add<ImageLoad>(gui);
		load.GUIObj = gui;
		load.GUIMgrObj = (GameObject)Resources.Load("Prefab/GUI/GUIMgr", typeof(GameObject));
		load.SpriteObj = (GameObject)Resources.Load("Prefab/GUI/GUISprite", typeof(GameObject));
		Add<ManagerText>(gui);
		SoundPlay sound = Add<SoundPlay>(new GameObject("SoundPlay"));
		sound.music_clip = new AudioClip[3];
		for (int i = 0; i < 3; i++)
			sound.music_clip[i] = (AudioClip)Resources.Load("Sound/music" + i, typeof(AudioClip));
		GameObject rig = new GameObject("MainCamera");
		Add<FollowTransform>(rig).targetTransform = new GameObject("CameraTarget").transform;
		GameObject camera = Camera("Main Camera");
		camera.transform.parent = rig.transform;
		camera.transform.localPosition = new Vector3(0, 14, -12);
		camera.transform.localEulerAngles = new Vector3(50, 0, 0);
		GameObject effect = new GameObject("CameraEffect");
		effect.transform.parent = camera.transform;
		GameObject hurt = new GameObject("HurtEffect");
		hurt.transform.parent = camera.transform;
		Add<HurtEffectAI>(hurt);
		rig.active = false;
		GameObject managers = new GameObject("ManagerStage");
		ManagerStage stage = Add<ManagerStage>(managers);
		stage.MainCamera = rig;
		stage.CameraEffect = effect;
		stage.camerashock = Add<CameraShock>(camera);
		Add<ManagerItemPop>(managers);
		Add<ManagerEffect>(managers);
		Add<ManagerCall>(managers);
		Add<ManagerEnemyWave>(new GameObject("ManagerEnemyWave")).enabled = false;
	}
}
