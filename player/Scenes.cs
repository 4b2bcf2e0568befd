// The scene table: what each scene of the Unity project holds, built in code (scene names in build order; the boot scene is index 0).
using UnityEngine;

public static class Scenes
{
    public const string Boot = "Scene_Begin";

    public static void Define()
    {
        EngineHost.DefineScene(Boot, () =>
        {
            Add<ManagerBegin>(new GameObject("ManagerBegin"));
            Add<DemoCheck>(new GameObject("DemoCheck"));
        });
        EngineHost.DefineScene("Scene_Logo", Menu<ManagerLogo>);
        EngineHost.DefineScene("Scene_Update", Menu<ManagerUpdate>);
        EngineHost.DefineScene("Scene_MainMenu", Menu<ManagerMenu>);
        EngineHost.DefineScene("Scene_Lobby", Menu<ManagerLobby>);
        EngineHost.DefineScene("Scene_Stage", Stage);
        EngineHost.DefineScene("Scene_DemoExpired", () => Camera("Main Camera"));
    }

    static T Add<T>(GameObject owner) where T : Component => (T)owner.AddComponent(typeof(T));

    static GameObject Camera(string name)
    {
        GameObject camera = new GameObject(name);
        Add<Camera>(camera);
        return camera;
    }

    static void Menu<T>() where T : MonoBehaviour
    {
        Camera("Main Camera");
        Gui(1);
        Add<T>(new GameObject(typeof(T).Name));
    }

    // The sprite GUI (the "GUI" object with GUIManager, ImageLoad and its prefabs, ManagerText), its camera, SoundPlay with its music.
    static void Gui(int music)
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
        sound.music_clip = new AudioClip[music];
        for (int i = 0; i < music; i++)
            sound.music_clip[i] = (AudioClip)Resources.Load("Sound/music" + i, typeof(AudioClip));
    }

    // The stage: the camera rig that ManagerStage activates (FollowTransform; the camera looking down on the map with its shock,
    // the hurt overlay and CameraEffect), then the stage's managers.
    static void Stage()
    {
        Gui(3);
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
