/*
 * Runs the end-of-stage result screen as a state machine that Update steps once per frame, with
 * tween end callbacks moving it from state to state. Init hides the play HUD, saves kill and gold,
 * sends analytics and slides the result panel in. The panel's end callback starts the count-up of
 * the score lines (state 1), then the total (2) and the high score (3). State 4 goes either to a
 * star animation (7) or straight to the reward panel (5, 6). ShowReward grants and saves rewards
 * and slides their icons in one after another, and ShowEnd finally enables the lobby and replay
 * buttons.
 */
using System.Collections.Generic;

[System.Serializable]
public class GameResult
{
	public List<GM2GUITouchAI> list_sprite;
	
	public List<GM2GUITouchAI> list_sprite_result;
	
	public int state;
	
	public int next_state;
	
	public MYTIME mytime_tempo;
	
	public GUIMoveLine linemove;
	
	public UnityEngine.Vector2 pos_start;
	
	public UnityEngine.Vector2 pos_end;
	
	private StarParabola starparabola;
	
	private AI_VALUE_INT aivalue;
	
	private int result_index;
	
	/// <summary>
	/// Slot 4 holds the running total; the slots below it hold each score line shown so far.
	/// </summary>
	private int[] score;
	
	private int type;
	
	/// <summary>
	/// Counts the reward text slots that ShowReward fills; onRewardIconMoveEnd also uses it as the
	/// number of icon slides to wait for.
	/// </summary>
	private int index_reward;
	
	private List<GM2GUITouchAI> list_iconreward;
	
	/// <summary>
	/// Counts finished icon slides and is compared with index_reward to decide when ShowEnd runs.
	/// </summary>
	private int iconmoveendcount;
	
	public GameResult()
	{
		this.list_sprite = new List<GM2GUITouchAI>();
		this.list_sprite_result = new List<GM2GUITouchAI>();
		this.mytime_tempo = new MYTIME();
		this.linemove = new GUIMoveLine();
		this.starparabola = new StarParabola();
		this.aivalue = new AI_VALUE_INT();
		this.score = new int[5];
		this.list_iconreward = new List<GM2GUITouchAI>();
	}
	/// <summary>
	/// Must run before Update does anything, since state stays 0 until the panel slide ends and
	/// onPlaneMoveEnd sets state 1.
	/// </summary>
	public virtual void Init(int type)
	{
		ManagerText.self.SetEnable((int)EM_STAGETEXT.play_kill, false);
		ManagerText.self.SetEnable((int)EM_STAGETEXT.play_gold, false);
		ManagerText.self.SetEnable((int)EM_STAGETEXT.wpn_lv, false);
		this.type = type;
		this.list_sprite = ManagerStage.self.mgrinfo_ui.list_sprite;
		this.list_sprite[25].SetVisible(false);
		this.list_sprite[1].SetVisible(false);
		this.list_sprite[11].SetVisible(false);
		this.list_sprite[12].SetVisible(false);
		this.list_sprite[41].SetVisible(false);
		this.list_sprite[42].SetVisible(false);
		this.list_sprite[16].SetVisible(false);
		this.list_sprite[17].SetVisible(false);
		this.list_sprite[18].SetVisible(false);
		this.list_sprite_result = ManagerStage.self.mgrinfo_result.list_sprite;
		var planeMove = new GUIMoveLine();
		this.pos_end = this.list_sprite_result[0].GetPos();
		// The start point has the same x and sits half the panel's height below y 0, so the panel
		// slides vertically into its laid-out position over 1 unit of time.
		this.pos_start = new UnityEngine.Vector2(this.pos_end.x, -(this.list_sprite_result[0].GetHeight()/2));
		planeMove.Init(1, pos_start, pos_end);
		planeMove.Set_EndCall(this.onPlaneMoveEnd);
		this.list_sprite_result[0].Set_Move(planeMove);
		this.list_sprite_result[0].SetVisible(true);
		ManagerStage.self.buttonTouch.Switch((int)EM_STAGETOUCH.result_lobby, false);
		ManagerStage.self.buttonTouch.Switch((int)EM_STAGETOUCH.result_replay, false);
		ManagerStage.self.buttonTouch.Switch((int)EM_STAGETOUCH.tap, false);
		// This 0.5 block paces states 2 and 3, and each later Start reuses it until
		// onRewardPlaneMoveEnd changes it to 0.6.
		this.mytime_tempo.Set_Block(0.5f);
		ManagerStage.self.tmpData.Save_Kill_Gold();
		// Goes up once per result screen and is saved before state 3 compares it with 7.
		ManagerRate.rate_count += 1;
		GameSaveLoad.SaveRate();
		// Coin analytics is skipped when PigAI.coin_sent is set, while the kill event is sent
		// either way; both action values are offset by the autofire setting.
		if (!PigAI.coin_sent)
		{
			ManagerGoogleAnalytics.Send_Analytics_Coin(EM_ANALYTICSACTION.coin_number_ex + SAVEDATA.data.autofire, ManagerEnemyWave.self.final_mapid, ManagerStage.self.tmpData.gold);
		}
		ManagerGoogleAnalytics.Send_Analytics_Kill(EM_ANALYTICSACTION.expert + SAVEDATA.data.autofire, ManagerEnemyWave.self.final_mapid, ManagerStage.self.tmpData.kill);
	}
	public virtual void Update()
	{
		// Read once before the switch, so the state acts on a single timer reading each frame.
		MyTimeState tempo = this.mytime_tempo.CheckEnd(false);
		switch (this.state)
		{
			// Compute runs every frame while a line counts up; ShowScore moves on to state 2 after
			// the last line.
			case 1:
				this.Compute();
				break;
			case 2:
				if (tempo == MyTimeState.End)
				{
					ManagerText.self.SetText((int)EM_STAGETEXT.total_name, MyTips.GetTip((int)EM_TIPS.score_total));
					ManagerText.self.SetText((int)EM_STAGETEXT.total_score, System.Convert.ToString(this.score[4]));
					this.state = 3;
					this.mytime_tempo.Start();
					SoundManager.CreateOnceAudio(SoundPlay.Self.Get_Sound("scoreend"), SoundManager.vol_sound, "ScoreSound#end");
				}
				break;
			case 3:
				if (tempo == MyTimeState.End)
				{
					ManagerText.self.SetText((int)EM_STAGETEXT.high_name, MyTips.GetTip((int)EM_TIPS.score_high));
					int highscore = SAVEDATA.data.GetHighScore(ManagerStage.self.map);
					bool newHighScore = false;
					// Only a strictly higher total counts as a new best. The eight sprites 43 to
					// 50 match the 8 passed to starparabola.Init and all start at the high score
					// text position.
					if (this.score[4] > highscore)
					{
						highscore = this.score[4];
						this.starparabola.Init(8);
						for (int i = 43; i <= 50; i += 1)
						{
							this.list_sprite[i].SetVisible(true);
							this.list_sprite[i].RotationEnabled(true);
							this.list_sprite[i].SetPos(iPhoneConver.UCGM2TextPos(ManagerText.self.GetPos((int)EM_STAGETEXT.high_score)));
							this.list_sprite[i].SetAlphaOffset(0, 1);
							this.starparabola.Set(this.list_sprite[i], 0.2f, 100);
						}
						newHighScore = true;
					}
					// The rating prompt opens on the seventh counted result whatever the score;
					// otherwise it opens only on a new high score when ManagerRate.CanRate allows.
					if (ManagerRate.rate_count == 7)
					{
						ManagerRate.Rate();
					}
					else
					{
						if (newHighScore && ManagerRate.CanRate()) ManagerRate.Rate();
					}
					// NewScore gets the total every time, while the text shows the larger of the
					// stored best and this total.
					SAVEDATA.data.NewScore(ManagerStage.self.map, this.score[4]);
					GameSaveLoad.SaveScore();
					ManagerText.self.SetText((int)EM_STAGETEXT.high_score, System.Convert.ToString(highscore));
					this.state = 4;
					SoundManager.CreateOnceAudio(SoundPlay.Self.Get_Sound("scoreend"), SoundManager.vol_sound, "ScoreSound#end");
					MyGameCenter.SendLeaderBoard(ManagerStage.self.map, SAVEDATA.data.autofire, this.score[4]);
					ManagerGoogleAnalytics.Send_Analytics_Score(EM_ANALYTICSACTION.expert + SAVEDATA.data.autofire, ManagerEnemyWave.self.final_mapid, this.score[4]);
				}
				break;
			case 4:
				// State 4 lasts one frame: GetStar, given the total, decides whether the star
				// animation (state 7, after the timer) plays before the reward panel.
				if (PlayerAI.GetStar(this.score[4]))
				{
					this.state = 7;
					this.mytime_tempo.Start();
				}
				else
				{
					this.state = 5;
				}
				break;
			// State 5 lasts one frame; state 6 then waits for the timer that onRewardPlaneMoveEnd
			// restarts after the panel slide.
			case 5:
				this.RewardPanelSetting();
				this.state = 6;
				break;
			case 6:
				if (tempo == MyTimeState.End) this.ShowReward();
				break;
			case 7:
				if (tempo == MyTimeState.End) this.ShowStar();
				break;
		}
	}
	/// <summary>
	/// Adds the step returned by aivalue to the current line and shows it. Once a step of zero or
	/// less comes back, the line's score joins the total in slot 4 and ShowScore sets up the next
	/// line.
	/// </summary>
	public virtual void Compute()
	{
		int added = this.aivalue.Get();
		this.score[result_index] = this.score[result_index] + added;
		if (added > 0)
		{
			ManagerText.self.SetText((int)EM_STAGETEXT.result01_score + this.result_index, System.Convert.ToString(this.score[result_index]));
			if (SoundPlay.Self.IsPlaySound()) SoundPlay.Self.PlaySound("scoreing");
		}
		else
		{
			this.score[4] = this.score[4] + this.score[result_index];
			this.ShowScore(this.result_index + 1);
			SoundManager.CreateOnceAudio(SoundPlay.Self.Get_Sound("scoreend"), SoundManager.vol_sound, "ScoreSound#end");
		}
	}
	/// <summary>
	/// Sets up score line index from list_scoreadd: its label, its count and a score text of "0".
	/// It then inits aivalue with the count times the entry's add, cast to int; for example, 37
	/// kills with add 10 give 370. Time always uses 60 as its count while showing "0", and hp uses
	/// the current hp of the first area. An index past the end of the list starts the timer and
	/// moves to state 2 instead.
	/// </summary>
	public virtual void ShowScore(int index)
	{
		if (index >= ManagerEnemyWave.self.list_scoreadd.Count)
		{
			this.mytime_tempo.Start();
			this.state = 2;
			return;
		}
		this.result_index = index;
		ManagerText.self.SetText((int)EM_STAGETEXT.result01_scoretext + index, MyTips.GetTip((int)EM_TIPS.score_normal));
		EM_SCOREADD em_scoreadd = ManagerEnemyWave.self.list_scoreadd[index].type;
		if (EM_SCOREADD.kill == em_scoreadd)
		{
			ManagerText.self.SetText((int)EM_STAGETEXT.result01_name + index, MyTips.GetTip((int)EM_TIPS.kill));
			ManagerText.self.SetText((int)EM_STAGETEXT.result01_count + index, System.Convert.ToString(ManagerStage.self.tmpData.kill));
			ManagerText.self.SetText((int)EM_STAGETEXT.result01_score + index, "0");
			this.aivalue.Init((int)(ManagerStage.self.tmpData.kill * ManagerEnemyWave.self.list_scoreadd[index].add), 1);
		}
		else
		{
			if (EM_SCOREADD.gold == em_scoreadd)
			{
				ManagerText.self.SetText((int)EM_STAGETEXT.result01_name + index, MyTips.GetTip((int)EM_TIPS.gold));
				ManagerText.self.SetText((int)EM_STAGETEXT.result01_count + index, System.Convert.ToString(ManagerStage.self.tmpData.gold));
				ManagerText.self.SetText((int)EM_STAGETEXT.result01_score + index, "0");
				this.aivalue.Init((int)(ManagerStage.self.tmpData.gold * ManagerEnemyWave.self.list_scoreadd[index].add), 1);
			}
			else
			{
				if (EM_SCOREADD.time == em_scoreadd)
				{
					ManagerText.self.SetText((int)EM_STAGETEXT.result01_name + index, MyTips.GetTip((int)EM_TIPS.time));
					ManagerText.self.SetText((int)EM_STAGETEXT.result01_count + index, "0");
					ManagerText.self.SetText((int)EM_STAGETEXT.result01_score + index, "0");
					this.aivalue.Init((int)(60 * ManagerEnemyWave.self.list_scoreadd[index].add), 1);
				}
				else
				{
					if (EM_SCOREADD.hp == em_scoreadd)
					{
						ManagerText.self.SetText((int)EM_STAGETEXT.result01_name + index, MyTips.GetTip((int)EM_TIPS.hp));
						ManagerText.self.SetText((int)EM_STAGETEXT.result01_count + index, System.Convert.ToString(PlayerAI.self.baseAI.info_now.list_areainfo[0].hp));
						ManagerText.self.SetText((int)EM_STAGETEXT.result01_score + index, "0");
						this.aivalue.Init((int)(PlayerAI.self.baseAI.info_now.list_areainfo[0].hp * ManagerEnemyWave.self.list_scoreadd[index].add), 1);
					}
				}
			}
		}
	}
	/// <summary>
	/// Last step of the screen, reached from ShowReward when nothing is won or from the last icon
	/// slide; sprites 35 and 36 appear and the buttons switched off in Init come back.
	/// </summary>
	public virtual void ShowEnd()
	{
		this.list_sprite[35].SetVisible(true);
		this.list_sprite[36].SetVisible(true);
		ManagerStage.self.buttonTouch.Switch((int)EM_STAGETOUCH.result_lobby, true);
		ManagerStage.self.buttonTouch.Switch((int)EM_STAGETOUCH.result_replay, true);
	}
	public virtual void RewardPanelSetting()
	{
		var panelMove = new GUIMoveLine();
		UnityEngine.Vector2 pos = this.list_sprite_result[1].GetPos();
		// The panel starts offset by half its height on y and slides to its laid-out position in
		// 0.1.
		UnityEngine.Vector2 pos_start = new UnityEngine.Vector2(pos.x, pos.y + this.list_sprite_result[1].GetHeight()/2);
		panelMove.Init(0.1f, pos_start, pos);
		panelMove.Set_EndCall(this.onRewardPlaneMoveEnd);
		this.list_sprite_result[1].Set_Move(panelMove);
		this.list_sprite_result[1].SetVisible(true);
	}
	public virtual void RewardIconSetting(int index)
	{
		// The icon starts at 1.5 scale, one icon height below its slot; onRewardIconMoveEnd sets
		// it back to 1.
		this.list_iconreward[index].SetSize(1.5f, 1.5f);
		var iconMove = new GUIMoveLine();
		UnityEngine.Vector2 pos = ManagerStage.self.DDiff.Get_OtherPos(index);
		UnityEngine.Vector2 pos_start = new UnityEngine.Vector2(pos.x, pos.y - this.list_iconreward[index].GetHeight());
		iconMove.Init(0.3f, pos_start, pos);
		iconMove.Set_EndCall(this.onRewardIconMoveEnd);
		// The key passes the icon's index to onRewardIconMoveEnd, which uses it to pick the next
		// icon.
		iconMove.Set_Key(index);
		this.list_iconreward[index].Set_Move(iconMove);
		this.list_iconreward[index].SetVisible(true);
	}
	public virtual void ShowReward()
	{
		// Each inner list is walked in order. At most four rewards are granted in all, since
		// index_reward breaks both loops once it reaches 4.
		List<List<C_AWARDDETAIL>> rewards = ManagerEnemyWave.self.Get_ListReward(this.score[4]);
		this.list_iconreward.Clear();
		if (rewards.Count > 0)
		{
			for (int i = 0; i < rewards.Count; i += 1)
			{
				List<C_AWARDDETAIL> details = rewards[i];
				for (int j = 0; j < details.Count; j += 1)
				{
					int count = details[j].count;
					// A positive count scales with the total by whole steps of score_each: a total
					// of 2500, score_each 1000 and count 2 give 2500/1000*2 = 4. A count of zero
					// or less is kept as it is.
					if (details[j].count > 0) count = this.score[4]/details[j].score_each*details[j].count;
					int got = 0;
					// At 100 or more the grant is certain and capped at max. Otherwise each of the
					// count tries rolls 0 to 99 and succeeds when the roll is not above
					// probability, and the tries stop once max is reached; with probability 30,
					// rolls 0 through 30 succeed.
					if (details[j].probability >= 100)
					{
						got = UnityEngine.Mathf.Min(count, details[j].max);
					}
					else
					{
						for (int k = 0; k < count; k += 1)
						{
							int roll = UnityEngine.Random.Range(0, 100);
							if (details[j].probability < roll)
							{
								continue;
							}
							got++;
							if (got >= details[j].max)
							{
								break;
							}
						}
					}
					// A reward that yields nothing gets no icon and no text slot.
					if (got == 0)
					{
						continue;
					}
					C_REWARDINFO rewardInfo = C_REWARDINFO.GetData(details[j].id);
					// The icon is picture rewardInfo.pic of the reward group rewardInfo.mat, and
					// list_iconreward keeps the same order as the text slots.
					this.list_iconreward.Add(ManagerStage.self.mgrinfo_reward[rewardInfo.mat].list_sprite[rewardInfo.pic]);
					EM_REWARDTYPE rewardType = rewardInfo.type;
					// Roles and items are written to save data at once; other reward types only
					// get an icon and text.
					if (rewardType == EM_REWARDTYPE.role)
					{
						SAVEDATA.data.UnLockRole(details[j].id, got);
						GameSaveLoad.SaveOwnRole();
						GameSaveLoad.SaveUp();
					}
					else if (rewardType == EM_REWARDTYPE.item)
					{
						SAVEDATA.data.BuyItem(details[j].id, got, 0);
						GameSaveLoad.SaveOwnItem();
					}
					if (got > 0)
						ManagerText.self.SetText((int)EM_STAGETEXT.reward01 + index_reward, "x" + got.ToString(), false);
					else
						ManagerText.self.SetText((int)EM_STAGETEXT.reward01 + index_reward, "Max", false);
					index_reward++;
					if (index_reward >= 4)
					{
						break;
					}
				}
				if (index_reward >= 4)
				{
					break;
				}
			}
		}
		// The icons slide in one at a time starting at index 0, and each end callback starts the
		// next.
		if (this.list_iconreward.Count > 0)
		{
			this.RewardIconSetting(0);
		}
		else
		{
			this.ShowEnd();
		}
	}
	public virtual void onPlaneMoveEnd(UnityEngine.Vector2 pos, int index)
	{
		SoundManager.CreateOnceAudio(SoundPlay.Self.Get_Sound("scorestart"), SoundManager.vol_sound, "ScoreSound#start");
		this.ShowScore(0);
		this.state = 1;
	}
	public virtual void onRewardPlaneMoveEnd(UnityEngine.Vector2 pos, int index)
	{
		// Restarts the timer with a 0.6 block, and state 6 calls ShowReward once it ends.
		this.mytime_tempo.Set_Block(0.6f);
		this.mytime_tempo.Start();
	}
	public virtual void onRewardIconMoveEnd(UnityEngine.Vector2 pos, int index)
	{
		SoundManager.CreateOnceAudio(SoundPlay.Self.Get_Sound("scoreend"), SoundManager.vol_sound, "ScoreSound#end");
		this.list_iconreward[index].SetSize(1, 1);
		ManagerText.self.SetEnable((int)EM_STAGETEXT.reward01 + index, true);
		// When this count reaches index_reward, every granted icon has landed.
		this.iconmoveendcount += 1;
		if (this.iconmoveendcount >= this.index_reward)
		{
			this.ShowEnd();
		}
		else
		{
			this.RewardIconSetting(index + 1);
		}
	}
	/// <summary>
	/// When the character's max star is at least the role's max_point, the text shows the score
	/// needed for the current level instead of the star message. The score table is picked by
	/// final_mapid/1000, so a map id of 3002 picks table 3.
	/// </summary>
	public virtual void ShowStar()
	{
		int roleId = SAVEDATA.data.select_role;
		PLAYERROLEINFO playerroleinfo = PLAYERROLEINFO.GetData(roleId);
		int characterMaxStar = Global.GetCharacterMaxStar(roleId);
		if (characterMaxStar >= playerroleinfo.max_point)
		{
			int[] starNeedScore = playerroleinfo.GetStarNeedScore(ManagerEnemyWave.self.final_mapid/1000);
			ManagerText.self.SetText((int)EM_STAGETEXT.get_star, ColdText.Combine(MyTips.GetTip((int)EM_TIPS.overScore), new []{starNeedScore[ManagerStage.self.level]}));
		}
		else
		{
			ManagerText.self.SetText((int)EM_STAGETEXT.get_star, MyTips.GetTip((int)EM_TIPS.getStar));
		}
		this.StarSetting();
	}
	/// <summary>
	/// Sprite 56 pops in by scaling from 2 to 1 over 0.2, and its end callback onStarEnd moves
	/// Update to state 5 so that the reward panel follows.
	/// </summary>
	public virtual void StarSetting()
	{
		this.list_sprite[56].SetVisible(true);
		this.list_sprite[56].Reset_ScaleAnimation(false);
		var guiScaleSimple = new GUIScaleSimple();
		guiScaleSimple.Init(0.2f, new UnityEngine.Vector2(2, 2), new UnityEngine.Vector2(1, 1));
		guiScaleSimple.Set_Key(0);
		guiScaleSimple.Set_Enabled(true);
		guiScaleSimple.Set_EndCall(this.onStarEnd);
		this.list_sprite[56].Add_ScaleAnimation(guiScaleSimple);
	}
	public virtual void onStarEnd(UnityEngine.Vector2 pos, int index)
	{
		this.state = 5;
	}
}
