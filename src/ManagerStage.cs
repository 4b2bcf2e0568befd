/*
 * Runs one stage scene as a per-frame state machine. Update first calls StateInit, which on any
 * change of state runs the exit actions of the previous state and then the entry actions of the
 * new one, and then runs the current state's per-frame handler. Awake loads the data tables,
 * builds the map and camera bounds, and publishes the instance through the static self; the init
 * entry then builds sprites, touch rects, texts, item pops, the player and ad banners in a fixed
 * order. Touch or joystick handlers move state between help, level, begin, play, pause, pausecd
 * and result, while Set_Kill, Set_Gold and the billing callbacks keep the run's kill and gold
 * counters in tmpData.
 */
using UnityEngine;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class ManagerStage : MonoBehaviour
{
	 /// <summary>
	 /// Assigned as the last step of Awake, so it stays null until this component's Awake has
	 /// finished; other components reach the stage through it.
	 /// </summary>
	 [System.NonSerialized]
     public static ManagerStage self;
     
     public GameObject MainCamera;
     
     public GameObject CameraEffect;
     
     /// <summary>
     /// Taken from MainCamera in Awake; its bounds are set per device there, and its target is set
     /// to the player in the init entry.
     /// </summary>
     private FollowTransform followtransform;
     
     /// <summary>
     /// The child camera of MainCamera, also published as Global.TheCamera.
     /// </summary>
     private Camera now_camera;
     
     public CameraShock camerashock;
     
     public StageTmpData tmpData = new StageTmpData();
     
     /// <summary>
     /// Four atlas slots filled by Init_UI, each paired with the ui_mat entry at the same index: 0
     /// gameplay, 1 gameinfo, 2 result, 3 reward. Get_Icon reads entries of slot 0, so it needs
     /// Init_UI to have run.
     /// </summary>
     private Array[] info_tex = new Array[4];
     
     private Array[] info_plist = new Array[4];
     
     private Material[] ui_mat = new Material[]{null, null, null, null};
     
     public DeviceDifferenceStage DDiff = new DeviceDifferenceStage();
     
     /// <summary>
     /// Writing a new value has no effect by itself; the exit and entry actions run on the next
     /// StateInit call, which compares state against prev_state.
     /// </summary>
     public EM_STAGESTATE state = EM_STAGESTATE.init;
     
     /// <summary>
     /// Starts at max, which differs from the initial init state, so the first StateInit call
     /// always runs the init entry actions; no exit case matches max.
     /// </summary>
     private EM_STAGESTATE prev_state = EM_STAGESTATE.max;
     
     private GameResult result = new GameResult();
     
     /// <summary>
     /// Countdown value set to 3 on entering pausecd and lowered by one at the end of each text
     /// move in onTextMoveEnd_pausecd.
     /// </summary>
     private int pausecd;
     
     private GUIMoveLine guiMove_pausecd;
     
     private GUITextAI textai_pausecd;
     
     /// <summary>
     /// Runs on Time.realtimeSinceStartup because Time.timeScale is still 0 during pausecd; it is
     /// only set back to 1 when pausecd is left.
     /// </summary>
     private MYTIME mytime_pausecd = new MYTIME();
     
     private MYTIME mytime_checkcd = new MYTIME();
     
     /// <summary>
     /// Holds the ambient light captured on entering pause, so leaving pausecd can restore it after
     /// the gray tint.
     /// </summary>
     private Color saved_ambientLight;
     
     public MYTIME mytime_itemcd = new MYTIME();
     
     public ButtonTouch buttonTouch = new ButtonTouch();
     
     public GUIMgrInfo mgrinfo_ui = new GUIMgrInfo();
     
     public GUIMgrInfo mgrinfo_help = new GUIMgrInfo();
     
     public GUIMgrInfo mgrinfo_result = new GUIMgrInfo();
     
     public List<GUIMgrInfo> mgrinfo_reward = new List<GUIMgrInfo>();
     
     /// <summary>
     /// Gold added since the last heap sound; reset to 0 when it reaches
     /// DEFAULTDATA.info.soundheap_gold.
     /// </summary>
     public int soundheap_gold;
     
     /// <summary>
     /// Kills added since the last heap sound; reset to 0 when it reaches
     /// DEFAULTDATA.info.soundheap_kill.
     /// </summary>
     public int soundheap_kill;
     
     /// <summary>
     /// Time.time at the moment the begin state is entered.
     /// </summary>
     public float battlestart;
     
     /// <summary>
     /// Time.time at the latest entry into play. The pause and result entries subtract it from
     /// Time.time to get the played seconds, so each saved span counts only from the last resume.
     /// </summary>
     public float gametime;
     
     /// <summary>
     /// Rank index looked up from the chosen mission id in the init entry.
     /// </summary>
     public int map;
     
     [UnityEngine.HideInInspector()]
     public int level;
     
     /// <summary>
     /// True while the help screen shows the ad variant. It is set in Init_Ad_Offer and cleared by
     /// onAdViewWillPresentScreen, which makes TouchProcess_Help switch to the normal help
     /// handlers.
     /// </summary>
     private bool bAd;
     
     /// <summary>
     /// Three-second block started in Init_Ad_Offer; the ad close button is only enabled after it
     /// ends.
     /// </summary>
     private MYTIME mytime_admob_cd = new MYTIME();
     
     /// <summary>
     /// Previous-frame press states of the joystick item, run and pause buttons, used to act only
     /// on a change between frames.
     /// </summary>
     private bool pressItem;
     
     private bool pressRun;
     
     private bool pressPause;
     
     /// <summary>
     /// Set once each help half has been closed; the help state ends only when both flags are true.
     /// </summary>
     private bool close_helpL;
     
     private bool close_helpR;
     
     /// <summary>
     /// Loads the four atlas sets in the same order for each slot: Read_tex and Read_plist fill
     /// that slot's arrays, Create_Material makes a material, its mainTexture is loaded from the
     /// device path, and Create_SpriteList builds the sprite list on a given depth layer. The
     /// gameplay and reward textures come from the common folder, while gameinfo and result come
     /// from the folder named by Global.LocalPath. The reward list is appended to mgrinfo_reward,
     /// so each call adds one more entry.
     /// </summary>
     public virtual void Init_UI()
     {
         int i = 0;
         // Each slot gets a fresh Array before the Read_* calls fill it.
         while (i < 4)
         {
             info_tex[i] = new Array();
             info_plist[i] = new Array();
             i++;
         }
         ImageLoad.self.Read_tex("gameplay", info_tex[0]);
         ImageLoad.self.Read_plist("gameplay", info_plist[0]);
         ui_mat[0] = ImageLoad.self.Create_Material();
         ui_mat[0].mainTexture = ImageLoad.self.Get_Texture(RuntimeServices.op_Addition(MyDevice.DevicePath, "UITexture/common/"), "gameplay");
         mgrinfo_ui = ImageLoad.self.Create_SpriteList("ui_stage", info_tex[0], info_plist[0], GUIManager.Layers.depth10, ui_mat[0]);
         // Sprites shown from the start of the stage. The play exit hides 41, 42, 58 and 59 and
         // the pausecd exit shows them again, with 59 shown only while goldRate is not 2.
         mgrinfo_ui.list_sprite[12].SetVisible(true);
         mgrinfo_ui.list_sprite[11].SetVisible(true);
         mgrinfo_ui.list_sprite[41].SetVisible(true);
         mgrinfo_ui.list_sprite[42].SetVisible(true);
         mgrinfo_ui.list_sprite[59].SetVisible(true);
         mgrinfo_ui.list_sprite[58].SetVisible(true);
         ImageLoad.self.Read_tex("gameinfo", info_tex[1]);
         ImageLoad.self.Read_plist("gameinfo", info_plist[1]);
         ui_mat[1] = ImageLoad.self.Create_Material();
         ui_mat[1].mainTexture = ImageLoad.self.Get_Texture(RuntimeServices.op_Addition(RuntimeServices.op_Addition(MyDevice.DevicePath, "UITexture/"), Global.LocalPath), "gameinfo");
         mgrinfo_help = ImageLoad.self.Create_SpriteList("ui_help", info_tex[1], info_plist[1], GUIManager.Layers.depth9, ui_mat[1]);
         ImageLoad.self.Read_tex("result", info_tex[2]);
         ImageLoad.self.Read_plist("result", info_plist[2]);
         ui_mat[2] = ImageLoad.self.Create_Material();
         ui_mat[2].mainTexture = ImageLoad.self.Get_Texture(RuntimeServices.op_Addition(RuntimeServices.op_Addition(MyDevice.DevicePath, "UITexture/"), Global.LocalPath), "result");
         mgrinfo_result = ImageLoad.self.Create_SpriteList("ui_result", info_tex[2], info_plist[2], GUIManager.Layers.depth11, ui_mat[2]);
         ImageLoad.self.Read_tex("reward", info_tex[3]);
         // The plist is read under the reward icon name while the tex file uses "reward"; both
         // fill slot 3.
         ImageLoad.self.Read_plist("iconreward00", info_plist[3]);
         ui_mat[3] = ImageLoad.self.Create_Material();
         ui_mat[3].mainTexture = ImageLoad.self.Get_Texture(RuntimeServices.op_Addition(MyDevice.DevicePath, "UITexture/common/"), "iconreward00");
         GUIMgrInfo rewardMgrInfo = ImageLoad.self.Create_SpriteList("ui_reward00", info_tex[3], info_plist[3], GUIManager.Layers.depth9, ui_mat[3]);
         mgrinfo_reward.Add(rewardMgrInfo);
     }
     
     /// <summary>
     /// Reads 16 touch rects from the gameplay touch file, converts them through iPhoneConver and
     /// MyTouchRect, and installs them as the button areas.
     /// </summary>
     public virtual void Init_Touch()
     {
         Rect[] touchrect = new Rect[16];
         ReadFile.ReadtTouchInfoFile(RuntimeServices.op_Addition(MyDevice.DevicePath, "TexFile/gameplay"), touchrect);
         iPhoneConver.CGM2RectArray(touchrect);
         buttonTouch.touchRect = MyTouchRect.ConverRect(touchrect);
         // Everything starts enabled, then four buttons are disabled; the play entry enables
         // pause, the pause entry enables _continue, and the help ad countdown enables admob_x.
         buttonTouch.SwitchAll(true);
         buttonTouch.Switch((int)EM_STAGETOUCH.pause, false);
         buttonTouch.Switch((int)EM_STAGETOUCH.admob_x, false);
         buttonTouch.Switch((int)EM_STAGETOUCH.replay, false);
         buttonTouch.Switch((int)EM_STAGETOUCH._continue, false);
     }
     
     /// <summary>
     /// Creates 30 text objects with indexes 0 to 29 on the GUI object and registers each with
     /// DDiff under its index. DDiff.Init must run first so the registrations have somewhere to go.
     /// </summary>
     public virtual void Init_Text()
     {
         DDiff.Init();
         int i = 0;
         while (i < 30)
         {
             GUITextObj textObj = ManagerText.self.CreateTextObj(ImageLoad.self.GUIObj, 12, i);
             DDiff.Set_TextInfo(i, textObj);
             // Only text object 0 gets a GUITextAI; it is the one moved across the screen by the
             // pause countdown.
             if (i == 0)
             {
                 textai_pausecd = (GUITextAI) textObj.gameObject.AddComponent(typeof(GUITextAI));
                 textai_pausecd.Init();
             }
             i += 1;
         }
     }
     
     /// <summary>
     /// Sets the item pops for the stage and, when the seed type is positive, spawns the tree model
     /// named from the id of equip_item slot 0 at a fixed position. The tree's TreeAI is
     /// initialized from the saved level record of that seed type and registered with the item pop
     /// manager. A seed type of zero or below skips the tree entirely.
     /// </summary>
     public virtual void Init_Pop()
     {
         ManagerItemPop.self.Set_StagePop();
         int seedType = tmpData.Get_Seed();
         if (seedType > 0)
         {
             GameObject tree = RoleCreate.Model("Prefab/tree/", RuntimeServices.op_Addition("tree_", tmpData.equip_item[0].id), null);
             tree.transform.position = new Vector3(- 6.229825f, 0, 2.200344f);
             CL_WEAPONLV seedLv = SAVEDATA.data.GetSeedLv(seedType);
             ((TreeAI) tree.GetComponent(typeof(TreeAI))).Init(seedLv.id, seedLv.lv);
             ManagerItemPop.self.Set_Tree(seedType, tree);
             ManagerGoogleAnalytics.Send_Analytics_UseTime(EM_ANALYTICSACTION.item, tmpData.equip_item[0].id);
         }
     }
     
     /// <summary>
     /// Loads the map prefab from the device path plus "Map/Map_" and the chosen mission's map id,
     /// and instantiates it at the origin with no rotation.
     /// </summary>
     public virtual void Init_Map()
     {
         GameObject mapPrefab = (GameObject) Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition(MyDevice.DevicePath, "Map/Map_"), MISSIONINFO.choose_mission.id_map), typeof(GameObject));
         UnityEngine.Object.Instantiate(mapPrefab, Vector3.zero, Quaternion.identity);
     }
     
     /// <summary>
     /// Uses the ad variant of the help screen only when ads have loaded and firstbuy is 0. In that
     /// case the banner and offer are shown, ad clicks call onAdViewWillPresentScreen, a 3-second
     /// countdown starts for the close button, and the help sprites and help buttons stay hidden or
     /// disabled until that callback runs. Otherwise bAd is forced to false and the player UI is
     /// shown at once.
     /// </summary>
     public virtual void Init_Ad_Offer()
     {
         bAd = ManagerAd.bLoad;
         if (bAd && SAVEDATA.data.firstbuy == 0)
         {
             ManagerAd.SetGravity_Ad(BannerGravity.center);
             ManagerAd.Show_BannerAd(true);
             ManagerAd.SetAdClickCallBack(new MyDelegateType.EventTypeNullArgs(this.onAdViewWillPresentScreen));
             ManagerAd.SetGravity_Offer(BannerGravity.bottom);
             ManagerAd.Show_BannerOffer(true);
             mytime_admob_cd.Set_Block(3);
             mytime_admob_cd.Start();
             mgrinfo_help.Hide();
             // The same two indexes are switched back on in onAdViewWillPresentScreen.
             buttonTouch.Switch((int)EM_STAGETOUCH.autofire, (int)EM_STAGETOUCH.help_attack, false);
         }
         else
         {
             bAd = false;
             PlayerAI.self.ShowUI(true);
         }
     }
     
     /// <summary>
     /// CheckLimit returning zero or more counts as the limit being active. The begin entry calls
     /// this before ItemButton_Open, so a no_item limit that zeroes slot 2 leaves the item button
     /// disabled and gray.
     /// </summary>
     public virtual void Set_StageLimit()
     {
         if (ManagerEnemyWave.self.CheckLimit(EM_STAGELIMIT.no_item) >= 0)
         {
             tmpData.equip_item[2].count = 0;
         }
         if (ManagerEnemyWave.self.CheckLimit(EM_STAGELIMIT.no_run) >= 0)
         {
             PlayerAI.self.bLimitRun = true;
             // bLimitRun is set and the run button is grayed and disabled for the whole stage.
             RunButton_Close();
         }
     }
     
     /// <summary>
     /// Reads every data table before RoleCreate.Init and the map load, then takes the follow and
     /// camera components from MainCamera. The device switch sets the camera follow bounds and the
     /// x scale of CameraEffect. Device types not listed keep the values from the scene. self is
     /// assigned last.
     /// </summary>
     public virtual void Awake()
     {
         WEAPONSKILLINFO.Read();
         BULLETINFO.Read();
         EMITTERINFO.Read();
         BULLETSKILLINFO.Read();
         EFFECTINFO.Read();
         AIINFO.Read();
         CALLINFO.Read();
         LITTLECALLINFO.Read();
         C_REWARDINFO.Read();
         RoleCreate.Init();
         Init_Map();
         MainCamera.SetActiveRecursively(true);
         followtransform = (FollowTransform) MainCamera.GetComponent(typeof(FollowTransform));
         now_camera = (Camera) MainCamera.GetComponentInChildren(typeof(Camera));
         Global.TheCamera = now_camera;
         switch (MyDevice.Type)
         {
             case DEVICETYPE.iPhone:
             case DEVICETYPE.Android320x480:
             case DEVICETYPE.iPhone4:
             {
                 // Vertical is the same for every listed device; only Horizontal and the effect's
                 // x scale differ per case.
                 followtransform.Vertical = new Vector2(15.4f, - 19.7f);
                 followtransform.Horizontal = new Vector2(15.3f, - 15.3f);
                 int scaleX = 1;

                 CameraEffect.transform.localScale = new Vector3(scaleX, CameraEffect.transform.localScale.y, CameraEffect.transform.localScale.z);
                 break;
             }
             
             case DEVICETYPE.iPhone5:
             {
                 followtransform.Vertical = new Vector2(15.4f, - 19.7f);
                 followtransform.Horizontal = new Vector2(13.5f, - 13.5f);
                 float scaleX = 1.2f;

                 CameraEffect.transform.localScale = new Vector3(scaleX, CameraEffect.transform.localScale.y, CameraEffect.transform.localScale.z);
                 break;
             }
             
             case DEVICETYPE.iPad:
             {
                 followtransform.Vertical = new Vector2(15.4f, - 19.7f);
                 followtransform.Horizontal = new Vector2(16.4f, - 16.4f);
                 float scaleX = 0.88f;

                 CameraEffect.transform.localScale = new Vector3(scaleX, CameraEffect.transform.localScale.y, CameraEffect.transform.localScale.z);
                 break;
             }
             
             case DEVICETYPE.Android480x800:
             {
                 followtransform.Vertical = new Vector2(15.4f, - 19.7f);
                 followtransform.Horizontal = new Vector2(14.2f, - 14.2f);
                 float scaleX = 1.2f;

                 CameraEffect.transform.localScale = new Vector3(scaleX, CameraEffect.transform.localScale.y, CameraEffect.transform.localScale.z);
                 break;
             }
         }
         self = this;
     }
     
     public virtual void Start()
     {
         // Half-second block on the check timer, started once at scene start.
         mytime_checkcd.Set_Block(0.5f);
         mytime_checkcd.Start();
         SoundPlay.Self.Set_MusicLoop(true);
         SoundPlay.Self.PlayMusic();
     }
     
     /// <summary>
     /// Calls StateInit first, so the entry actions of a state chosen in the previous frame, or by
     /// a callback, run before this frame's handler. init and begin pass straight on to help and
     /// play. Their entry actions have already run in StateInit, and the next state's entry runs on
     /// the following frame. level has no handler here; it is left through GoBegin.
     /// </summary>
     public virtual void Update()
     {
         StateInit();
         switch (state)
         {
             case EM_STAGESTATE.init:
             {
                 state = EM_STAGESTATE.help;
                 break;
             }
             
             case EM_STAGESTATE.begin:
             {
                 state = EM_STAGESTATE.play;
                 break;
             }
             
             case EM_STAGESTATE.play:
             {
                 TouchProcess_Play();
                 break;
             }
             
             case EM_STAGESTATE.pause:
             {
                 TouchProcess_Pause();
                 break;
             }
             
             case EM_STAGESTATE.pausecd:
             {
                 // Only ends after the countdown text has finished and onTextMoveEnd_pausecd has
                 // started the one-second real-time block.
                 if (mytime_pausecd.CheckEnd(false, Time.realtimeSinceStartup) == MyTimeState.End)
                 {
                     state = EM_STAGESTATE.play;
                 }
                 break;
             }
             
             case EM_STAGESTATE.result:
             {
                 result.Update();
                 TouchProcess_Result();
                 break;
             }
             
             case EM_STAGESTATE.help:
             {
                 TouchProcess_Help();
                 break;
             }
         }
     }
     
     public virtual void GoBegin()
     {
         state = EM_STAGESTATE.begin;
     }
     
     /// <summary>
     /// Runs at most one transition per call: the exit case of prev_state, then the entry case of
     /// state, then prev_state catches up. A state set while these actions run is handled on the
     /// next call. States without a case have no actions.
     /// </summary>
     public virtual void StateInit()
     {
         if (state != prev_state)
         {
             switch (prev_state)
             {
                 case EM_STAGESTATE.init:
                 {
                     break;
                 }
                 
                 case EM_STAGESTATE.level:
                 {
                     // Leaving the level screen frees assets it no longer uses.
                     Resources.UnloadUnusedAssets();
                     break;
                 }
                 
                 case EM_STAGESTATE.begin:
                 {
                     break;
                 }
                 
                 case EM_STAGESTATE.play:
                 {
                     mgrinfo_ui.list_sprite[10].SetVisible(false);
                     mgrinfo_ui.list_sprite[41].SetVisible(false);
                     mgrinfo_ui.list_sprite[42].SetVisible(false);
                     mgrinfo_ui.list_sprite[58].SetVisible(false);
                     mgrinfo_ui.list_sprite[59].SetVisible(false);
                     break;
                 }
                 
                 case EM_STAGESTATE.pause:
                 {
                     // Leaving pause hides the pause banners and pause sprites and disables
                     // continue. This runs whether pause went to pausecd or was left some other
                     // way.
                     ManagerAd.Show_BannerAd(false);
                     ManagerAd.Show_BannerOffer(false);
                     mgrinfo_ui.list_sprite[33].SetVisible(false);
                     mgrinfo_ui.list_sprite[31].SetVisible(false);
                     mgrinfo_ui.list_sprite[32].SetVisible(false);
                     mgrinfo_ui.list_sprite[57].SetVisible(false);
                     buttonTouch.Switch((int)EM_STAGETOUCH._continue, false);
                     break;
                 }
                 
                 case EM_STAGESTATE.pausecd:
                 {
                     // Undoes the pause entry: time runs again, the saved ambient light comes back
                     // and the player continues. The coin sprites hidden by the play exit are
                     // shown again.
                     Time.timeScale = 1;
                     RenderSettings.ambientLight = saved_ambientLight;
                     if (PlayerAI.self)
                     {
                         PlayerAI.self.StageContinue();
                     }
                     mgrinfo_ui.list_sprite[41].SetVisible(true);
                     mgrinfo_ui.list_sprite[42].SetVisible(true);
                     mgrinfo_ui.list_sprite[58].SetVisible(true);
                     mgrinfo_ui.list_sprite[59].SetVisible(tmpData.goldRate != 2);
                     break;
                 }
                 
                 case EM_STAGESTATE.help:
                 {
                     // Closing help hides its sprites and turns on auto fire when the saved
                     // setting is 1.
                     mgrinfo_help.Hide();
                     if (SAVEDATA.data.autofire == 1)
                     {
                         PlayerAI.self.Set_Auto();
                     }
                     break;
                 }
             }
             switch (state)
             {
                 case EM_STAGESTATE.init:
                 {
                     // Order matters here: tmpData is reset first, the sprites and touch rects
                     // exist before Init_Ad_Offer switches them, and the player is created before
                     // the camera target is set. Set_Kill(0) does nothing because state is still
                     // init, while Set_Gold(0) writes the starting gold text.
                     tmpData.Init();
                     Init_UI();
                     Init_Touch();
                     Init_Text();
                     Init_Pop();
                     PlayerAI player = RoleCreate.Player(SAVEDATA.data.select_role);
                     followtransform.targetTransform = player.transform;
                     Init_Ad_Offer();
                     Set_Kill(0);
                     Set_Gold(0);
                     ManagerGoogleAnalytics.Send_Analytics_UseTime(EM_ANALYTICSACTION.summon, tmpData.equip_item[1].id);
                     ManagerGoogleAnalytics.Send_Analytics_UseTime(EM_ANALYTICSACTION.character, SAVEDATA.data.select_role);
                     map = RANKINFO.GetIdx(MISSIONINFO.choose_mission.id_mission);
                     break;
                 }
                 
                 case EM_STAGESTATE.begin:
                 {
                     // Starting the battle clears pending touches, enables the enemy waves and
                     // item pops, applies stage limits before opening the item button, and records
                     // the start time.
                     buttonTouch.ReleaseMultiTouch();
                     ManagerEnemyWave.self.enabled = true;
                     ManagerItemPop.self.StartPop();
                     TreeAI.Collect(0);
                     Set_StageLimit();
                     ItemButton_Open();
                     battlestart = Time.time;
                     break;
                 }
                 
                 case EM_STAGESTATE.level:
                 {
                     ManagerLevel.self.OpenLevel();
                     break;
                 }
                 
                 case EM_STAGESTATE.play:
                 {
                     // Resets the play clock on every entry, including resumes after pausecd.
                     // Example: entering play at 10 s and pausing at 70 s saves 60 seconds.
                     gametime = Time.time;
                     mgrinfo_ui.list_sprite[10].SetVisible(true);
                     buttonTouch.Switch((int)EM_STAGETOUCH.pause, true);
                     break;
                 }
                 
                 case EM_STAGESTATE.pause:
                 {
                     // The kill and gold totals are saved before the usage is computed.
                     // Time.timeScale 0 freezes scaled time until pausecd is left.
                     tmpData.Save_Kill_Gold();
                     tmpData.ComputeUse();
                     Time.timeScale = 0;
                     saved_ambientLight = RenderSettings.ambientLight;
                     RenderSettings.ambientLight = Color.gray;
                     mgrinfo_ui.list_sprite[33].SetVisible(true);
                     mgrinfo_ui.list_sprite[31].SetVisible(true);
                     // The double gold offer is shown and enabled only while the gold rate is not
                     // already 2.
                     if (tmpData.goldRate != 2)
                     {
                         mgrinfo_ui.list_sprite[57].SetVisible(true);
                         buttonTouch.Switch((int)EM_STAGETOUCH.doubleGold, true);
                     }
                     buttonTouch.Switch((int)EM_STAGETOUCH._continue, true);
                     if (PlayerAI.self)
                     {
                         PlayerAI.self.StagePause();
                     }
                     // The cast truncates the seconds, so 59.8 s is saved as 59.
                     GAMETIMEINFO.SetGameTime((int) (Time.time - gametime));
                     GameSaveLoad.SaveTotalGameTime();
                     GameSaveLoad.SaveDailyGameTime();
                     ManagerAd.SetGravity_Ad(BannerGravity.top);
                     ManagerAd.Show_BannerAd(true);
                     ManagerAd.Show_BannerOffer(true);
                     break;
                 }
                 
                 case EM_STAGESTATE.pausecd:
                 {
                     // Counts down from 3. The move is created once and reused; it runs from the
                     // right edge to the horizontal center at mid screen height, converted to text
                     // coordinates, and calls onTextMoveEnd_pausecd at each end.
                     pausecd = 3;
                     ManagerText.self.SetText((int)EM_STAGETEXT.pausecd, RuntimeServices.op_Addition(string.Empty, pausecd));
                     if (guiMove_pausecd == null)
                     {
                         guiMove_pausecd = new GUIMoveLine();
                         Vector2 s_pos = new Vector2(Screen.width, iPhoneConver.ScreenY_To_Gm2TextY(Screen.height / 2));
                         Vector2 e_pos = new Vector2(Screen.width / 2, s_pos.y);
                         guiMove_pausecd.Init(2, s_pos, e_pos);
                         guiMove_pausecd.Set_EndCall(this.onTextMoveEnd_pausecd);
                     }
                     guiMove_pausecd.Set_Enabled(true);
                     textai_pausecd.Set_Move(guiMove_pausecd);
                     break;
                 }
                 
                 case EM_STAGESTATE.result:
                 {
                     // The looping stage music fades out and music 2 plays once at the user's
                     // volume. The run data is then finalized, the role is marked used and the
                     // play time is saved.
                     SoundPlay.Self.MusicSmoothEnd();
                     SoundPlay.Self.Set_MusicLoop(false);
                     SoundPlay.Self.PlayMusic(2);
                     SoundPlay.Self.Set_MusicVol(SoundManager.vol_music);
                     tmpData.End();
                     result.Init(1);
                     SAVEDATA.UseRole();
                     GameSaveLoad.SaveOwnRole();
                     GAMETIMEINFO.SetGameTime((int) (Time.time - gametime));
                     GameSaveLoad.SaveTotalGameTime();
                     GameSaveLoad.SaveDailyGameTime();
                     break;
                 }
                 
                 case EM_STAGESTATE.help:
                 {
                     mgrinfo_help.list_sprite[1].SetVisible(true);
                     mgrinfo_help.list_sprite[0].SetVisible(true);
                     mgrinfo_help.list_sprite[4].SetVisible(true);
                     mgrinfo_help.list_sprite[5].SetVisible(true);
                     // The index 2 + autofire picks sprite 2 when autofire is 0 and sprite 3 when
                     // it is 1; the autofire toggle swaps the same pair.
                     mgrinfo_help.list_sprite[2 + SAVEDATA.data.autofire].SetVisible(true);
                     break;
                 }
             }
             prev_state = state;
         }
     }
     
     /// <summary>
     /// Control types other than joystick and device do nothing in play.
     /// </summary>
     public virtual void TouchProcess_Play()
     {
         switch (HanderJoystickDemo.controltype)
         {
             case EM_CONTROLTYPE.joystick:
             {
                 TouchProcess_Play_Joystick();
                 break;
             }
             
             case EM_CONTROLTYPE.device:
             {
                 TouchProcess_Play_Device();
                 break;
             }
         }
     }
     
     /// <summary>
     /// Walks the multi-touch records by index until Get_MultiTouch returns null, skipping records
     /// whose buse is false. On down, item and run act at once and the other buttons grow to 1.2
     /// scale. On sameup, the release is over the pressed button, so the action runs and the size
     /// is restored. On anotherup, the release is elsewhere, so only the size is restored. Both up
     /// states clear buse, so each record is handled once.
     /// </summary>
     public virtual void TouchProcess_Play_Device()
     {
         buttonTouch.MultiCheck();
         MulitTouchInfo touchInfo = null;
         int i = 0;
         touchInfo = buttonTouch.Get_MultiTouch(i);
         while (touchInfo != null)
         {
             // The index is advanced before either branch, so both branches fetch the next record.
             i++;
             if (!touchInfo.buse)
             {
                 touchInfo = buttonTouch.Get_MultiTouch(i);
             }
             else
             {
                 switch (touchInfo.state)
                 {
                     case TOUCHSTATE.down:
                     {
                         switch (touchInfo.idx_down)
                         {
                             case (int)EM_STAGETOUCH.item:
                             {
                                 if (PlayerAI.self)
                                 {
                                     // The count is lowered before it is checked. Example: count 1
                                     // becomes 0 and UseItem(0) runs; count 0 becomes -1, is put
                                     // back to 0 and nothing is used. Either way the item button
                                     // is disabled until ItemButton_Open runs again.
                                     tmpData.equip_item[2].count -= 1;
                                     if (tmpData.equip_item[2].count < 0)
                                     {
                                         tmpData.equip_item[2].count = 0;
                                     }
                                     else
                                     {
                                         PlayerAI.self.UseItem(tmpData.equip_item[2].count);
                                     }
                                     ItemButton_Close();
                                 }
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.run:
                             {
                                 if (PlayerAI.self)
                                 {
                                     PlayerAI.self.Run();
                                 }
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.pause:
                             {
                                 mgrinfo_ui.list_sprite[10].SetSize(1.2f, 1.2f);
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.buyGold5000:
                             {
                                 mgrinfo_ui.list_sprite[58].SetSize(1.2f, 1.2f);
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.doubleGoldII:
                             {
                                 mgrinfo_ui.list_sprite[59].SetSize(1.2f, 1.2f);
                                 break;
                             }
                         }
                         break;
                     }
                     
                     case TOUCHSTATE.sameup:
                     {
                         switch (touchInfo.idx_up)
                         {
                             case (int)EM_STAGETOUCH.item:
                             case (int)EM_STAGETOUCH.run:
                             {
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.pause:
                             {
                                 mgrinfo_ui.list_sprite[10].SetSize(1, 1);
                                 state = EM_STAGESTATE.pause;
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.buyGold5000:
                             {
                                 mgrinfo_ui.list_sprite[58].SetSize(1, 1);
                                 // The stage only pauses when Show returns true; the gold itself
                                 // is granted later in OnCMBillingGold.
                                 if ((ChinaMobileTool.self as ChinaMobileTool).Show((ChinaMobileTool.tableCommodity["gold5000"] as string), "gold5000", this.OnCMBillingGold))
                                 {
                                     state = EM_STAGESTATE.pause;
                                 }
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.doubleGoldII:
                             {
                                 mgrinfo_ui.list_sprite[59].SetSize(1, 1);
                                 // Goes through the same path as the gold purchase, with
                                 // OnCMBillingDoubleGold as the callback.
                                 if ((ChinaMobileTool.self as ChinaMobileTool).Show((ChinaMobileTool.tableCommodity["doubleGold"] as string), "doubleGold", this.OnCMBillingDoubleGold))
                                 {
                                     state = EM_STAGESTATE.pause;
                                 }
                                 break;
                             }
                         }
                         touchInfo.buse = false;
                         break;
                     }
                     
                     case TOUCHSTATE.anotherup:
                     {
                         switch (touchInfo.idx_down)
                         {
                             case (int)EM_STAGETOUCH.item:
                             case (int)EM_STAGETOUCH.run:
                             {
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.pause:
                             {
                                 mgrinfo_ui.list_sprite[10].SetSize(1, 1);
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.buyGold5000:
                             {
                                 mgrinfo_ui.list_sprite[58].SetSize(1, 1);
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.doubleGoldII:
                             {
                                 mgrinfo_ui.list_sprite[59].SetSize(1, 1);
                                 break;
                             }
                         }
                         touchInfo.buse = false;
                         break;
                     }
                 }
                 touchInfo = buttonTouch.Get_MultiTouch(i);
             }
         }
         // The device back button pauses the stage from play.
         if (buttonTouch.Check_ButtonBack())
         {
             mgrinfo_ui.list_sprite[10].SetSize(1, 1);
             state = EM_STAGESTATE.pause;
         }
     }
     
     /// <summary>
     /// Uses edge detection against the previous frame. Item and run fire on the frame their button
     /// changes from released to pressed. Example: pressed states false, true, true use one item.
     /// Pause grows on press and pauses on release.
     /// </summary>
     public virtual void TouchProcess_Play_Joystick()
     {
         bool pressed = HanderJoystickDemo.GetPressOrNot(10);
         if (!pressItem)
         {
             if (pressed && PlayerAI.self)
             {
                 tmpData.equip_item[2].count -= 1;
                 if (tmpData.equip_item[2].count < 0)
                 {
                     tmpData.equip_item[2].count = 0;
                 }
                 else
                 {
                     PlayerAI.self.UseItem(tmpData.equip_item[2].count);
                 }
                 ItemButton_Close();
             }
         }
         pressItem = pressed;
         pressed = HanderJoystickDemo.GetPressOrNot(13);
         if (!pressRun)
         {
             if (pressed && PlayerAI.self)
             {
                 PlayerAI.self.Run();
             }
         }
         pressRun = pressed;
         pressed = HanderJoystickDemo.GetPressOrNot(7);
         if (!pressPause && pressed)
         {
             mgrinfo_ui.list_sprite[10].SetSize(1.2f, 1.2f);
         }
         else if (pressPause && !pressed)
         {
             mgrinfo_ui.list_sprite[10].SetSize(1, 1);
             state = EM_STAGESTATE.pause;
         }
         pressPause = pressed;
     }
     
     /// <summary>
     /// Uses the same down, sameup and anotherup handling as the play loop, with the pause menu
     /// buttons instead.
     /// </summary>
     public virtual void TouchProcess_Pause()
     {
         buttonTouch.MultiCheck();
         MulitTouchInfo touchInfo = null;
         int i = 0;
         touchInfo = buttonTouch.Get_MultiTouch(i);
         while (touchInfo != null)
         {
             i++;
             if (!touchInfo.buse)
             {
                 touchInfo = buttonTouch.Get_MultiTouch(i);
             }
             else
             {
                 switch (touchInfo.state)
                 {
                     case TOUCHSTATE.down:
                     {
                         switch (touchInfo.idx_down)
                         {
                             case (int)EM_STAGETOUCH.replay:
                             {
                                 mgrinfo_ui.list_sprite[32].SetSize(1.2f, 1.2f);
                                 SoundPlay.Self.PlaySound("button");
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.lobby:
                             {
                                 mgrinfo_ui.list_sprite[31].SetSize(1.2f, 1.2f);
                                 SoundPlay.Self.PlaySound("button");
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH._continue:
                             {
                                 mgrinfo_ui.list_sprite[33].SetSize(1.2f, 1.2f);
                                 SoundPlay.Self.PlaySound("button");
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.doubleGold:
                             {
                                 mgrinfo_ui.list_sprite[57].SetSize(1.2f, 1.2f);
                                 SoundPlay.Self.PlaySound("button");
                                 break;
                             }
                         }
                         break;
                     }
                     
                     case TOUCHSTATE.sameup:
                     {
                         switch (touchInfo.idx_up)
                         {
                             case (int)EM_STAGETOUCH.replay:
                             {
                                 mgrinfo_ui.list_sprite[32].SetSize(1, 1);
                                 // Time.timeScale is a global setting that outlives the scene, so
                                 // it is reset to 1 before loading. Banners are hidden and the run
                                 // data is ended before the stage reloads.
                                 Time.timeScale = 1;
                                 ManagerAd.Show_BannerAd(false);
                                 ManagerAd.Show_BannerOffer(false);
                                 tmpData.End();
                                 Application.LoadLevel("Scene_Stage");
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.lobby:
                             {
                                 mgrinfo_ui.list_sprite[31].SetSize(1, 1);
                                 Time.timeScale = 1;
                                 ManagerAd.Show_BannerAd(false);
                                 ManagerAd.Show_BannerOffer(false);
                                 tmpData.End();
                                 Application.LoadLevel("Scene_Lobby");
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH._continue:
                             {
                                 mgrinfo_ui.list_sprite[33].SetSize(1, 1);
                                 // Continue does not resume directly; it goes through the pausecd
                                 // countdown.
                                 state = EM_STAGESTATE.pausecd;
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.doubleGold:
                             {
                                 mgrinfo_ui.list_sprite[57].SetSize(1, 1);
                                 (ChinaMobileTool.self as ChinaMobileTool).Show((ChinaMobileTool.tableCommodity["doubleGold"] as string), "doubleGold", this.OnCMBillingDoubleGold);
                                 break;
                             }
                         }
                         touchInfo.buse = false;
                         break;
                     }
                     
                     case TOUCHSTATE.anotherup:
                     {
                         switch (touchInfo.idx_down)
                         {
                             case (int)EM_STAGETOUCH.replay:
                             {
                                 mgrinfo_ui.list_sprite[32].SetSize(1, 1);
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.lobby:
                             {
                                 mgrinfo_ui.list_sprite[31].SetSize(1, 1);
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH._continue:
                             {
                                 mgrinfo_ui.list_sprite[33].SetSize(1, 1);
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.doubleGold:
                             {
                                 mgrinfo_ui.list_sprite[57].SetSize(1, 1);
                                 break;
                             }
                         }
                         touchInfo.buse = false;
                         break;
                     }
                 }
                 touchInfo = buttonTouch.Get_MultiTouch(i);
             }
         }
         // The back button in pause restores time, hides the banners and goes to the lobby.
         if (buttonTouch.Check_ButtonBack())
         {
             Time.timeScale = 1;
             mgrinfo_ui.list_sprite[31].SetSize(1, 1);
             ManagerAd.Show_BannerAd(false);
             ManagerAd.Show_BannerOffer(false);
             Application.LoadLevel("Scene_Lobby");
         }
     }
     
     /// <summary>
     /// result.Update runs first each frame, then the result buttons go through the same touch
     /// handling as the other states.
     /// </summary>
     public virtual void TouchProcess_Result()
     {
         buttonTouch.MultiCheck();
         MulitTouchInfo touchInfo = null;
         int i = 0;
         touchInfo = buttonTouch.Get_MultiTouch(i);
         while (touchInfo != null)
         {
             i++;
             if (!touchInfo.buse)
             {
                 touchInfo = buttonTouch.Get_MultiTouch(i);
             }
             else
             {
                 switch (touchInfo.state)
                 {
                     case TOUCHSTATE.down:
                     {
                         switch (touchInfo.idx_down)
                         {
                             case (int)EM_STAGETOUCH.result_lobby:
                             {
                                 mgrinfo_ui.list_sprite[35].SetSize(1.2f, 1.2f);
                                 SoundPlay.Self.PlaySound("button");
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.result_replay:
                             {
                                 mgrinfo_ui.list_sprite[36].SetSize(1.2f, 1.2f);
                                 SoundPlay.Self.PlaySound("button");
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.tap:
                             {
                                 // The tap area leaves for the lobby as soon as it is pressed,
                                 // without waiting for release.
                                 Application.LoadLevel("Scene_Lobby");
                                 break;
                             }
                         }
                         break;
                     }
                     
                     case TOUCHSTATE.sameup:
                     {
                         switch (touchInfo.idx_up)
                         {
                             case (int)EM_STAGETOUCH.result_lobby:
                             {
                                 mgrinfo_ui.list_sprite[35].SetSize(1, 1);
                                 Application.LoadLevel("Scene_Lobby");
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.result_replay:
                             {
                                 mgrinfo_ui.list_sprite[36].SetSize(1, 1);
                                 // A replay of a role that HasRole reports as 0 shows the no_role
                                 // tip instead of reloading the stage.
                                 if (SAVEDATA.data.HasRole(SAVEDATA.data.select_role) == 0)
                                 {
                                     MyPopPanel.CreatePanel(string.Empty, MyTips.GetTip((int)EM_TIPS.no_role), new string[]{"OK"}, null);
                                 }
                                 else
                                 {
                                     Application.LoadLevel("Scene_Stage");
                                 }
                                 break;
                             }
                         }
                         touchInfo.buse = false;
                         break;
                     }
                     
                     case TOUCHSTATE.anotherup:
                     {
                         switch (touchInfo.idx_down)
                         {
                             case (int)EM_STAGETOUCH.result_lobby:
                             {
                                 mgrinfo_ui.list_sprite[35].SetSize(1, 1);
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.result_replay:
                             {
                                 mgrinfo_ui.list_sprite[36].SetSize(1, 1);
                                 break;
                             }
                         }
                         touchInfo.buse = false;
                         break;
                     }
                 }
                 touchInfo = buttonTouch.Get_MultiTouch(i);
             }
         }
     }
     
     /// <summary>
     /// In the ad variant, once the 3-second countdown has ended, every frame enables the ad close
     /// button and shows sprite 55. Otherwise help is dismissed with touch or joystick, depending
     /// on the control type.
     /// </summary>
     public virtual void TouchProcess_Help()
     {
         if (bAd)
         {
             if (mytime_admob_cd.CheckEnd(false) == MyTimeState.End)
             {
                 buttonTouch.Switch((int)EM_STAGETOUCH.admob_x, true);
                 mgrinfo_ui.list_sprite[55].SetVisible(true);
             }
             TouchProcess_Help_Ad();
         }
         else
         {
             switch (HanderJoystickDemo.controltype)
             {
                 case EM_CONTROLTYPE.joystick:
                 {
                     TouchProcess_Help_Joystick();
                     break;
                 }
                 
                 case EM_CONTROLTYPE.device:
                 {
                     TouchProcess_Help_Device();
                     break;
                 }
             }
         }
     }
     
     /// <summary>
     /// Help buttons act on down. The up states only clear buse, so releasing a finger does nothing
     /// more.
     /// </summary>
     public virtual void TouchProcess_Help_Device()
     {
         buttonTouch.MultiCheck();
         MulitTouchInfo touchInfo = null;
         int i = 0;
         touchInfo = buttonTouch.Get_MultiTouch(i);
         while (touchInfo != null)
         {
             i++;
             if (!touchInfo.buse)
             {
                 touchInfo = buttonTouch.Get_MultiTouch(i);
             }
             else
             {
                 switch (touchInfo.state)
                 {
                     case TOUCHSTATE.down:
                     {
                         switch (touchInfo.idx_down)
                         {
                             case (int)EM_STAGETOUCH.help_move:
                             {
                                 CloseHelp(true);
                                 SoundPlay.Self.PlaySound("button");
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.help_attack:
                             {
                                 CloseHelp(false);
                                 SoundPlay.Self.PlaySound("button");
                                 break;
                             }
                             
                             case (int)EM_STAGETOUCH.autofire:
                             {
                                 // Hides the sprite for the current setting, flips autofire
                                 // between 0 and 1, and shows the other sprite. It is saved when
                                 // both help halves are closed.
                                 mgrinfo_help.list_sprite[2 + SAVEDATA.data.autofire].SetVisible(false);
                                 if (SAVEDATA.data.autofire == 0)
                                 {
                                     SAVEDATA.data.autofire = 1;
                                 }
                                 else
                                 {
                                     SAVEDATA.data.autofire = 0;
                                 }
                                 mgrinfo_help.list_sprite[2 + SAVEDATA.data.autofire].SetVisible(true);
                                 SoundPlay.Self.PlaySound("button");
                                 break;
                             }
                         }
                         break;
                     }
                     
                     case TOUCHSTATE.sameup:
                     {
                         touchInfo.buse = false;
                         break;
                     }
                     
                     case TOUCHSTATE.anotherup:
                     {
                         touchInfo.buse = false;
                         break;
                     }
                 }
                 touchInfo = buttonTouch.Get_MultiTouch(i);
             }
         }
     }
     
     /// <summary>
     /// R closes the attack half and L closes the move half. If both are pressed in one frame, help
     /// ends in that frame.
     /// </summary>
     public virtual void TouchProcess_Help_Joystick()
     {
         if (HanderJoystickDemo.GetPressOrNotR())
         {
             CloseHelp(false);
         }
         if (HanderJoystickDemo.GetPressOrNotL())
         {
             CloseHelp(true);
         }
     }
     
     public virtual void TouchProcess_Help_Ad()
     {
         buttonTouch.MultiCheck();
         MulitTouchInfo touchInfo = null;
         int i = 0;
         touchInfo = buttonTouch.Get_MultiTouch(i);
         while (touchInfo != null)
         {
             i++;
             if (!touchInfo.buse)
             {
                 touchInfo = buttonTouch.Get_MultiTouch(i);
             }
             else
             {
                 switch (touchInfo.state)
                 {
                     case TOUCHSTATE.down:
                     {
                         switch (touchInfo.idx_down)
                         {
                             case (int)EM_STAGETOUCH.admob_x:
                             {
                                 // Closing the ad clears bAd inside the callback, so from the next
                                 // frame TouchProcess_Help uses the normal help handlers.
                                 onAdViewWillPresentScreen();
                                 SoundPlay.Self.PlaySound("button");
                                 break;
                             }
                         }
                         break;
                     }
                     
                     case TOUCHSTATE.sameup:
                     {
                         {
                             int idx_down = touchInfo.idx_down;
                             if (idx_down == (int)EM_STAGETOUCH.admob_x)
                             {
                                 // Once the close touch is released, the close button is switched
                                 // off so it cannot fire again.
                                 buttonTouch.Switch((int)EM_STAGETOUCH.admob_x, false);
                             }
                         }
                         touchInfo.buse = false;
                         break;
                     }
                     
                     case TOUCHSTATE.anotherup:
                     {
                         {
                             int idx_down = touchInfo.idx_down;
                             if (idx_down == (int)EM_STAGETOUCH.admob_x)
                             {
                                 buttonTouch.Switch((int)EM_STAGETOUCH.admob_x, false);
                             }
                         }
                         touchInfo.buse = false;
                         break;
                     }
                 }
                 touchInfo = buttonTouch.Get_MultiTouch(i);
             }
         }
     }
     
     /// <summary>
     /// Default shake: amplitude 1, timeconst 2, valueorg 44 and 20 shocks per second, passed to
     /// the general overload.
     /// </summary>
     public virtual void CameraShock()
     {
         this.CameraShock(1, 2, 44, 20);
     }
     
     public virtual void CameraShock(float amplitude, float timeconst, float valueorg, int shocktimepersec)
     {
         camerashock.CameraShockEnable(amplitude, timeconst, valueorg, shocktimepersec);
     }
     
     /// <summary>
     /// Counts kills only during play; in any other state the call does nothing. The kill count
     /// goes to tmpData, the pig when one exists, and the tree collection. The kill text updates
     /// only while the player exists.
     /// </summary>
     public virtual void Set_Kill(int kill)
     {
         if (state == EM_STAGESTATE.play)
         {
             tmpData.kill = tmpData.kill + kill;
             if (((UnityEngine.Object) PigAI.self))
             {
                 PigAI.self.Set_Kill(kill);
             }
             TreeAI.Collect(kill);
             soundheap_kill += kill;
             if (PlayerAI.self)
             {
                 // The heap sound plays when the count since the last sound reaches the threshold,
                 // and any excess is dropped. Example: with a threshold of 10, kills of 4, 4 and 3
                 // play it on the third call and reset the count to 0.
                 if (soundheap_kill >= DEFAULTDATA.info.soundheap_kill)
                 {
                     PlayerAI.self.HeapSound(2, 100);
                     soundheap_kill = 0;
                 }
                 ManagerText.self.SetText((int)EM_STAGETEXT.play_kill, RuntimeServices.op_Addition(string.Empty, tmpData.kill));
             }
         }
     }
     
     /// <summary>
     /// Scales by goldRate before anything else. Example: 15 gold at rate 2 adds 30. While a pig
     /// exists, all of it goes to the pig and tmpData.gold, the text and the sound heap are left
     /// unchanged. Unlike Set_Kill, this runs in any state.
     /// </summary>
     public virtual void Set_Gold(int gold)
     {
         gold *= tmpData.goldRate;
         if (((UnityEngine.Object) PigAI.self))
         {
             PigAI.self.Set_Gold(gold);
         }
         else
         {
             tmpData.gold = tmpData.gold + gold;
             ManagerText.self.SetText((int)EM_STAGETEXT.play_gold, RuntimeServices.op_Addition(string.Empty, tmpData.gold));
             soundheap_gold += gold;
             if (PlayerAI.self)
             {
                 if (soundheap_gold >= DEFAULTDATA.info.soundheap_gold)
                 {
                     PlayerAI.self.HeapSound(2, 100);
                     soundheap_gold = 0;
                 }
             }
         }
     }
     
     public virtual void Set_GoldBonus(int count, int price)
     {
         // Multiplies before dividing, so integer division truncates only once. Example: count 3
         // with gold_bonus 150 gives 450 / 100 = 4, and Set_Gold receives 4 times the price.
         count = count * ManagerEnemyWave.self.waveinfo_now.gold_bonus / 100;
         Set_Gold(count * price);
         if (PlayerAI.self)
         {
             PlayerAI.self.baseAI.CreateEffect(0, "008", false);
         }
     }
     
     /// <summary>
     /// Returns the cooldown timer's state. When the timer has ended, the sprite is hidden. While
     /// it runs, the sprite is resized only when the check delay ends or force is set: type 0
     /// scales its original width, any other type scales its height, by the timer's progress from
     /// Get_TimeScale.
     /// </summary>
     public virtual MyTimeState CheckCD(GM2GUITouchAI gui, MYTIME mytime_cd, MYTIME mytime_check_delay, int type, bool force)
     {
         int out_val = 2;
         MyTimeState cdState = mytime_cd.CheckEnd(false);
         if (cdState == MyTimeState.End)
         {
             gui.SetVisible(false);
             out_val = 1;
         }
         else if (cdState == MyTimeState.Run)
         {
             if (mytime_check_delay.CheckEnd(true) == MyTimeState.End || force)
             {
                 if (type == 0)
                 {
                     Utility.ResetGM2SpriteWidth(gui, gui.GetOrgRect(), mytime_cd.Get_TimeScale(Time.time));
                 }
                 else
                 {
                     Utility.ResetGM2SpriteHeight(gui, gui.GetOrgRect(), mytime_cd.Get_TimeScale(Time.time));
                 }
             }
             out_val = 0;
         }
         return cdState;
     }
     
     public virtual void RunButton_Open()
     {
         // Color and touch change together, so the gray button is also untouchable.
         mgrinfo_ui.list_sprite[9].SetColor(Color.white);
         buttonTouch.Switch((int)EM_STAGETOUCH.run, true);
     }
     
     public virtual void RunButton_Close()
     {
         mgrinfo_ui.list_sprite[9].SetColor(Color.gray);
         buttonTouch.Switch((int)EM_STAGETOUCH.run, false);
     }
     
     public virtual bool CheckItemCount()
     {
         // Slot 2 of equip_item is the usable item; a count of zero or below means none is left.
         return tmpData.equip_item[2].count > 0;
     }
     
     /// <summary>
     /// Enables the item button and makes it white when items remain; otherwise it disables the
     /// button and grays it.
     /// </summary>
     public virtual void ItemButton_Open()
     {
         if (CheckItemCount())
         {
             buttonTouch.Switch((int)EM_STAGETOUCH.item, true);
             mgrinfo_ui.list_sprite[8].SetColor(Color.white);
         }
         else
         {
             ItemButton_Close();
             mgrinfo_ui.list_sprite[8].SetColor(Color.gray);
         }
     }
     
     public virtual void ItemButton_Close()
     {
         buttonTouch.Switch((int)EM_STAGETOUCH.item, false);
     }
     
     /// <summary>
     /// Creates a new dynamic sprite from a fixed gameplay atlas entry for each icon type. Any type
     /// not listed returns null.
     /// </summary>
     public virtual GM2GUITouchAI Get_Icon(EM_STAGEICONTYPE type)
     {
         GM2GUITouchAI out_ai = null;
         if (type == EM_STAGEICONTYPE.enemy)
         {
             out_ai = ImageLoad.self.Create_SpriteDyn(mgrinfo_ui.guimgr, (TEXFILESTRUCT) info_tex[0][27], info_plist[0]);
         }
         else if (type == EM_STAGEICONTYPE.item)
         {
             out_ai = ImageLoad.self.Create_SpriteDyn(mgrinfo_ui.guimgr, (TEXFILESTRUCT) info_tex[0][30], info_plist[0]);
         }
         else if (type == EM_STAGEICONTYPE.weapon)
         {
             out_ai = ImageLoad.self.Create_SpriteDyn(mgrinfo_ui.guimgr, (TEXFILESTRUCT) info_tex[0][29], info_plist[0]);
         }
         else if (type == EM_STAGEICONTYPE.gold)
         {
             out_ai = ImageLoad.self.Create_SpriteDyn(mgrinfo_ui.guimgr, (TEXFILESTRUCT) info_tex[0][26], info_plist[0]);
         }
         else if (type == EM_STAGEICONTYPE.stone)
         {
             out_ai = ImageLoad.self.Create_SpriteDyn(mgrinfo_ui.guimgr, (TEXFILESTRUCT) info_tex[0][28], info_plist[0]);
         }
         return out_ai;
     }
     
     /// <summary>
     /// Switching state to result only takes effect on the next Update, where the result entry
     /// plays the end music and saves. The other steps stop enemies, waves, item pops, the joystick
     /// and the pig, and release the ads. PlayerAI.self is dereferenced without a check.
     /// </summary>
     public virtual void GameOver()
     {
         state = EM_STAGESTATE.result;
         EnemyAI.Turn_off_AllAI();
         ManagerEnemyWave.self.GameOver();
         ManagerItemPop.self.GameOver();
         PlayerAI.self.DisableJoystick();
         PigAI.GameOver();
         ManagerAd.Release();
     }
     
     public virtual void OnDestroy()
     {
         // Releases the object pool and the enemy data when the stage object is destroyed, for
         // example when a scene load replaces it.
         ManagerObjPool.Release();
         EnemyAI.Release();
     }
     
     /// <summary>
     /// Runs at the end of each countdown move. Example: 3 shows 2, then 1, then at 0 the mover is
     /// detached, the text is hidden and a one-second real-time block starts. Update returns to
     /// play when that block ends.
     /// </summary>
     public virtual void onTextMoveEnd_pausecd(Vector2 pos, int key)
     {
         pausecd--;
         guiMove_pausecd.Reset();
         if (pausecd == 0)
         {
             textai_pausecd.Set_Move(null);
             mytime_pausecd.Set_Block(1);
             mytime_pausecd.Start(Time.realtimeSinceStartup);
             ManagerText.self.SetEnable((int)EM_STAGETEXT.pausecd, false);
         }
         else
         {
             // The same move object is re-enabled for the next number after Reset.
             guiMove_pausecd.Set_Enabled(true);
             ManagerText.self.SetText((int)EM_STAGETEXT.pausecd, RuntimeServices.op_Addition(string.Empty, pausecd));
         }
     }
     
     /// <summary>
     /// Each half closes at most once, because its flag blocks a second close. Once both flags are
     /// set, the autofire sprite is hidden and the setting saved. Mission type 0 goes to the level
     /// screen; any other type starts the battle directly. The analytics action is offset by the
     /// autofire value.
     /// </summary>
     public virtual void CloseHelp(bool bLeft)
     {
         if (bLeft && !close_helpL)
         {
             mgrinfo_help.list_sprite[0].SetVisible(false);
             buttonTouch.Switch((int)EM_STAGETOUCH.help_move, false);
             close_helpL = true;
         }
         else if (!bLeft && !close_helpR)
         {
             mgrinfo_help.list_sprite[1].SetVisible(false);
             buttonTouch.Switch((int)EM_STAGETOUCH.help_attack, false);
             close_helpR = true;
         }
         if (close_helpR && close_helpL)
         {
             mgrinfo_help.list_sprite[2 + SAVEDATA.data.autofire].SetVisible(false);
             GameSaveLoad.SaveAuto();
             if (MISSIONINFO.choose_mission.type == 0)
             {
                 state = EM_STAGESTATE.level;
             }
             else
             {
                 state = EM_STAGESTATE.begin;
             }
             ManagerGoogleAnalytics.Send_Analytics_UseTime(EM_ANALYTICSACTION.expert + SAVEDATA.data.autofire, 1);
         }
     }
     
     public virtual void OnApplicationPause(bool pause)
     {
         if (!pause)
         {
             // On resume, the Android480x800 device re-applies an 800 by 480 full-screen
             // resolution.
             switch (MyDevice.Type)
             {
                 case DEVICETYPE.Android480x800:
                 {
                     Screen.SetResolution(800, 480, true);
                     break;
                 }
             }
         }
         else
         {
             switch (state)
             {
                 case EM_STAGESTATE.play:
                 {
                     // Backgrounding during play saves the totals and requests pause; the pause
                     // entry runs on the next Update, where it saves again and stops time.
                     tmpData.Save_Kill_Gold();
                     state = EM_STAGESTATE.pause;
                     break;
                 }
             }
         }
     }
     
     /// <summary>
     /// Serves both as the ad click callback and as the close button action. It hides the banners
     /// and the close sprite, shows help and the player UI, clears bAd, and switches the help
     /// buttons back on.
     /// </summary>
     public virtual void onAdViewWillPresentScreen()
     {
         ManagerAd.Show_BannerAd(false);
         ManagerAd.Show_BannerOffer(false);
         mgrinfo_ui.list_sprite[55].SetVisible(false);
         mgrinfo_help.Show();
         PlayerAI.self.ShowUI(true);
         bAd = false;
         buttonTouch.Switch((int)EM_STAGETOUCH.autofire, (int)EM_STAGETOUCH.help_attack, true);
     }
     
     public virtual void onAdViewDidReceiveAd()
     {
     }
     
     public virtual void onAdViewDidFailToReceiveAdWithError()
     {
     }
     
     /// <summary>
     /// Sets the rate to 2, so later Set_Gold calls double, and doubles the gold already earned
     /// (120 becomes 240). The total is then saved and shown in text slot 2. Touch 7 and sprite 57
     /// are turned off.
     /// </summary>
     public virtual void OnCMBillingDoubleGold(string flag)
     {
         tmpData.goldRate = 2;
         tmpData.gold = tmpData.gold * 2;
         tmpData.Save_Kill_Gold();
         ManagerText.self.SetText(2, RuntimeServices.op_Addition(string.Empty, tmpData.gold));
         buttonTouch.Switch(7, false);
         mgrinfo_ui.list_sprite[57].SetVisible(false);
     }
     
     /// <summary>
     /// Adds 5000 gold to the saved data through Show_me_Iapgold and saves the gold; the stage's
     /// own gold counter is left unchanged.
     /// </summary>
     public virtual void OnCMBillingGold(string flag)
     {
         Debug.Log(RuntimeServices.op_Addition("Stage - OnCMBillingGold success : ", flag));
         SAVEDATA.data.Show_me_Iapgold(5000);
         GameSaveLoad.SaveGold();
     }
}
