using System.Linq;
using UnityEngine;
using Xunit;

public class StageCombatTests
{
	static ManagerStage Battle(System.Action lobby = null)
	{
		ManagerStage stage = StageSetup.Open(101001, lobby);
		StageSetup.ToBattle(stage);
		Assert.Equal(EM_STAGESTATE.play, stage.state);
		return stage;
	}

	// Job 2: the move stick walks the player, the fire stick shoots; bullets hit the enemy through the triggers until it dies
	// with its die effect, and its score is counted as kills.
	[Fact]
	public void TheSticksMoveAndFireAndBulletsKillAnEnemyForItsScore()
	{
		ManagerStage stage = Battle();
		// Waves are stopped so only the test's own enemy is on the stage.
		ManagerEnemyWave.self.enabled = false;
		PlayerAI player = PlayerAI.self;
		Vector3 from = player.transform.position;
		// Sprite 41 is the move stick (as in WalkTo) and 42 the fire stick; 0.9 to the right walks
		// the player along +x.
		StageSetup.Stick(stage, 41, 0.9f, 0);
		EngineHost.Run(0.5f);
		EngineHost.Up();
		EngineHost.Step();
		Assert.True(player.transform.position.x > from.x + 1);
		// Six units behind the player (−z), where the fire stick pushed to (0, −0.9) aims.
		ManagerEnemyWave.self.SetEnemyCreateInfo(7002001, 1, player.transform.position + new Vector3(0, 0, -6), null, -1);
		EngineHost.Step();
		EnemyAI enemy = EnemyAI.ally_all.Single();
		StageSetup.Stick(stage, 42, 0, -0.9f);
		// Stops at the first hit or after 90 frames; a hit takes one heart, 3 to 2, and no kill is
		// counted yet.
		for (int i = 0; i < 90 && enemy.baseAI.info_now.list_areainfo[0].hp == 3; i++) EngineHost.Step();
		Assert.Equal(2, enemy.baseAI.info_now.list_areainfo[0].hp);
		Assert.Equal(0, stage.tmpData.kill);
		bool dieEffect = false;
		// A destroyed Unity object reads as false, so the loop ends when the enemy dies.
		for (int i = 0; i < 90 && enemy; i++)
		{
			EngineHost.Step();
			// The die effect may last only a few frames, so it is looked for on every frame.
			dieEffect |= GameObject.Find("fx001(Clone)") != null;
		}
		EngineHost.Up();
		Assert.False(enemy);
		Assert.True(dieEffect);
		// 10 is this enemy's score (its popup is fx910), counted into kill.
		Assert.Equal(10, stage.tmpData.kill);
	}

	// Job 3: the first wave sends the mission's soldiers; they close in and hurt the player a heart a touch; with no heart
	// left, the revival offer and then a second offer each answer their pay button unpaid (on a later frame), and the game ends.
	[Fact]
	public void WavesSendTheMissionsEnemiesWhoHurtThePlayerUntilTheGameEnds()
	{
		ManagerStage stage = Battle();
		PlayerAI player = PlayerAI.self;
		EngineHost.Run(1.5f);
		Assert.NotEmpty(EnemyAI.ally_all);
		Assert.All(EnemyAI.ally_all, e => Assert.Equal(7002001, e.baseAI.info_now.id));
		EnemyAI first = EnemyAI.ally_all[0];
		float far = (first.transform.position - player.transform.position).magnitude;
		EngineHost.Run(2f);
		Assert.True((first.transform.position - player.transform.position).magnitude < far - 1);
		// The player is disabled when its last heart goes; 900 frames bound the wait.
		for (int i = 0; i < 900 && player.enabled; i++) EngineHost.Step();
		Assert.Equal(0, player.baseAI.info_now.list_areainfo[0].hp);
		// Two offers, each refused unpaid: the state stays play until the second answers.
		for (int offer = 0; offer < 2; offer++)
		{
			Assert.Equal(EM_STAGESTATE.play, stage.state);
			Assert.True(ChinaMobileTool.self.enabled);
			StageSetup.Tap(ChinaMobileTool.self.buttonTouch, 1);
			EngineHost.Step();	// the billing answers on the next frame
		}
		Assert.Equal(EM_STAGESTATE.result, stage.state);
		Assert.False(ManagerEnemyWave.self.enabled);
	}

	// Paid for in this test's own call, a revival hero offer grants its hero for good: the result leads to the lobby, whose
	// role page shows the hero owned, and the hero plays the next stage with its own weapon.
	[Fact]
	public void APaidRevivalHeroOfferLeavesARoleThatPlays()
	{
		ManagerStage stage = Battle();
		ManagerEnemyWave.self.enabled = false;
		PlayerAI player = PlayerAI.self;
		// Three hits of one heart each take all three hearts.
		for (int i = 0; i < 3; i++)
		{
			player.onProcessHp(0, -1, 0, string.Empty, null);
			EngineHost.Run(3.5f);
		}
		Random.seed = 5;	// the offer after the revival's is a hero or gold by chance: this seed makes it a hero
		StageSetup.Tap(ChinaMobileTool.self.buttonTouch, 1);
		EngineHost.Step();	// the billing answers on the next frame: unpaid, and a hero is offered
		string offer = GUIManager.Listing().Single(l => l.StartsWith("sprite hero"));
		// The name field is "hero" plus the role id, e.g. "hero6020002" gives 6020002.
		int hero = int.Parse(offer.Split(' ')[1].Substring(4));
		// Reset in finally so no later test gets a paid answer.
		MMEgamePlugin.answerPaid = true;
		try
		{
			StageSetup.Tap(ChinaMobileTool.self.buttonTouch, 1);
			EngineHost.Step();
		}
		finally { MMEgamePlugin.answerPaid = false; }
		EngineHost.Run(20);
		Assert.Equal(EM_STAGESTATE.result, stage.state);
		StageSetup.Tap(stage.buttonTouch, 8);
		EngineHost.Run(0.5f);
		// The role page scrolls 210 px a role, so this drag brings the hero's page to the front.
		LobbyTests.Drag(-210 * PLAYERROLEINFO.GetIdx(hero));
		Assert.Contains(GUIManager.Listing(), l => l.EndsWith(" Uses left: Max"));
		Assert.Equal(hero, SAVEDATA.data.select_role);
		EngineHost.Tap(690, 30);	// the map button, then the map page's go button
		EngineHost.Run(0.3f);
		EngineHost.Tap(690, 30);
		EngineHost.Run(0.3f);
		stage = ManagerStage.self;
		StageSetup.ToBattle(stage);
		Assert.Equal(EM_STAGESTATE.play, stage.state);
		Assert.Equal("Player#" + hero, PlayerAI.self.name);
		Assert.Equal(PLAYERROLEINFO.GetData(hero).id_weapon, PlayerAI.self.baseAI.weaponinfo.id);
	}

	// The move stick held towards a target until it is gone (picked up) or a time has passed.
	internal static void WalkTo(ManagerStage stage, GameObject target)
	{
		// The GUI rect counts y from the top and input from the bottom, so y is flipped; the
		// rect's position is taken as the stick's centre.
		Rect r = stage.mgrinfo_ui.list_sprite[41].GetOrgRect();
		Vector2 centre = new Vector2(r.x, Screen.height - r.y);
		EngineHost.Down(centre.x, centre.y);
		EngineHost.Step();
		// Picking up destroys or deactivates the target; 300 frames bound the walk.
		for (int i = 0; i < 300 && target && target.active; i++)
		{
			Vector3 d = (target.transform.position - PlayerAI.self.transform.position).normalized;
			// The stick is pushed 40% of its size towards the target, the ground's x and z mapped
			// to the screen's x and y.
			EngineHost.Move(centre.x + d.x * r.width * 0.4f, centre.y + d.z * r.height * 0.4f);
			EngineHost.Step();
		}
		// Released, then a frame, so the player stops before the caller checks.
		EngineHost.Up();
		EngineHost.Step();
	}

	// Job 4: popped gold is picked up by walking over it and counted; the equipped item's button uses one (a heart back);
	// the run button spends MP.
	[Fact]
	public void GoldIsPickedUpAndCountedTheItemButtonUsesAnItemAndRunSpendsMp()
	{
		ManagerStage stage = Battle(() =>
		{
			SAVEDATA.data.BuyItem(1007, 3, 0);
			SAVEDATA.data.EquipItem(EM_ITEMCATEGORY.item, 1007, 3);
		});
		ManagerEnemyWave.self.enabled = false;
		// A fixed seed makes the drops the same on every run.
		Random.seed = 7;
		GameObject gold = Dropped("Gold#1001");
		GameObject coin = ((cGraphPop)gold.GetComponent(typeof(cGraphPop))).list_child[0].gameObject;
		WalkTo(stage, coin);
		Assert.False(coin.active);
		// Gold comes 10 a coin, so it stays a multiple of 10.
		Assert.True(stage.tmpData.gold >= 10);
		Assert.Equal(0, stage.tmpData.gold % 10);

		PlayerAI player = PlayerAI.self;
		// One heart off, so the item (1007, three owned) can give it back, leaving two.
		player.onProcessHp(0, -1, 0, string.Empty, null);
		Assert.Equal(2, player.baseAI.info_now.list_areainfo[0].hp);
		StageSetup.Tap(stage.buttonTouch, 2);
		Assert.Equal(3, player.baseAI.info_now.list_areainfo[0].hp);
		Assert.Equal(2, stage.tmpData.equip_item[2].count);

		int mp = player.playerroleinfo.mp;
		StageSetup.Tap(stage.buttonTouch, 3);
		Assert.Equal(mp - player.playerroleinfo.skill_mp, player.playerroleinfo.mp);
	}

	static EnemyAI Spawn(Vector3 pos)
	{
		ManagerEnemyWave.self.SetEnemyCreateInfo(7002001, 1, pos, null, -1);
		EngineHost.Step();
		// The newest enemy is the last in ally_all.
		return EnemyAI.ally_all[EnemyAI.ally_all.Count - 1];
	}

	// What the stage drops, once it is there (null if it never comes).
	static GameObject Dropped(string name)
	{
		GameObject drop = null;
		for (int i = 0; i < 3600 && drop == null; i++)
		{
			EngineHost.Step();
			drop = GameObject.Find(name);
		}
		return drop;
	}

	// The scrolls that the stage drops, walked over: the third calls the equipped summon, which hurts an enemy and goes after its time.
	static void CallByScrolls(ManagerStage stage, int summon)
	{
		for (int picked = 0; picked < 3; picked++)
		{
			GameObject scroll = Dropped("Pop_2001(Clone)");
			// The call must not come before the third scroll is picked up.
			Assert.Null(GameObject.Find("Call#" + summon));
			WalkTo(stage, scroll);
			Assert.False(scroll);
		}
		GameObject call = GameObject.Find("Call#" + summon);
		Assert.Equal(summon, ((CallAI)call.GetComponent(typeof(CallAI))).info.id);
		EnemyAI enemy = Spawn(PlayerAI.self.transform.position + new Vector3(0, 0, 4));
		for (int i = 0; i < 240 && enemy.baseAI.info_now.list_areainfo[0].hp == 3; i++) EngineHost.Step();
		Assert.Equal(2, enemy.baseAI.info_now.list_areainfo[0].hp);
		EngineHost.Run(12);	// it rises for a second, fights its 10 s, then goes
		Assert.False(GameObject.Find("Call#" + summon));
	}

	// A new install comes with a summon, owned and equipped, and the stage's scrolls call it.
	[Fact]
	public void ThreeScrollsPickedUpOnANewInstallCallTheSummonItComesWith()
	{
		ManagerStage stage = Battle();
		ManagerEnemyWave.self.enabled = false;
		Random.seed = 7;
		CallByScrolls(stage, 501);
	}

	// The main menu's gift pack: its summon pack, paid, grants summons 502 and 510 and leads to the lobby; 510 equipped is
	// the summon that the scrolls call.
	[Fact]
	public void TheGiftPacksSummonsPaidForAreGrantedAndTheOneEquippedIsCalledByScrolls()
	{
		ManagerStage stage = Battle(() =>
		{
			// Run while the stage is being set up: the menu's gift pack 2 is the summon pack.
			Application.LoadLevel("Scene_MainMenu");
			EngineHost.Run(1);
			float[] pack = GUIManager.Listing().Single(l => l.StartsWith("sprite giftpack 2 ")).Split(' ').Skip(3).Select(float.Parse).ToArray();
			MMEgamePlugin.answerPaid = true;
			// The paid answer is reset in finally so no later test gets it.
			try { EngineHost.Tap(pack[0] + pack[2] / 2, pack[1] + pack[3] / 2); EngineHost.Step(); EngineHost.Step(); }
			finally { MMEgamePlugin.answerPaid = false; }
			EngineHost.Run(1);
			Assert.True(SAVEDATA.data.CheckOwnItem(502) && SAVEDATA.data.CheckOwnItem(510));
			Assert.Equal(2, SAVEDATA.data.EquipItem(EM_ITEMCATEGORY.summon, 510, 1));
		});
		ManagerEnemyWave.self.enabled = false;
		Random.seed = 7;
		CallByScrolls(stage, 510);
	}

	// A stage with the item equipped on the item button.
	static ManagerStage ItemStage(int item, System.Action lobby = null)
	{
		ManagerStage stage = Battle(() =>
		{
			SAVEDATA.data.BuyItem(item, 3, 0);
			SAVEDATA.data.EquipItem(EM_ITEMCATEGORY.item, item, 3);
			// Any further lobby set-up runs after the item is equipped.
			lobby?.Invoke();
		});
		ManagerEnemyWave.self.enabled = false;
		return stage;
	}

	// The item button's branches: the frost bullet freezes an enemy beside the player, the holy one kills it; mana fills
	// the MP that a run spent; a scroll counts as one picked up; more fire doubles the time of the weapon picked up next.
	[Fact]
	public void TheItemButtonShootsTheFrostAndHolyBulletsFillsManaCountsAScrollAndDoublesTheFire()
	{
		ManagerStage stage = ItemStage(1005);
		// One unit beside the player, in reach of the item's bullet.
		EnemyAI enemy = Spawn(PlayerAI.self.transform.position + new Vector3(1, 0, 0));
		StageSetup.Tap(stage.buttonTouch, 2);
		Assert.Equal(EM_SKILL_BEHAVIOR.freeze, enemy.baseAI.Get_RoleBehaviorType());

		stage = ItemStage(1006);
		enemy = Spawn(PlayerAI.self.transform.position + new Vector3(1, 0, 0));
		StageSetup.Tap(stage.buttonTouch, 2);
		EngineHost.Run(1);
		Assert.False(enemy);

		stage = ItemStage(1008);
		PlayerAI player = PlayerAI.self;
		int mp = player.playerroleinfo.mp;
		StageSetup.Tap(stage.buttonTouch, 3);
		// Mana must refill exactly what the run spent.
		Assert.True(player.playerroleinfo.mp < mp);
		StageSetup.Tap(stage.buttonTouch, 2);
		Assert.Equal(mp, player.playerroleinfo.mp);

		stage = ItemStage(1009);
		StageSetup.Tap(stage.buttonTouch, 2);
		Assert.Equal(1, ManagerCall.self.count);

		stage = ItemStage(1002, () =>
		{
			SAVEDATA.data.BuyWeapon(3010001, 0);
			SAVEDATA.data.CarryWeapon(EM_WEAPONCATEGORY.staff, 3010001, 1);
			Application.LoadLevel("Scene_Lobby");
			EngineHost.Run(0.5f);
		});
		// More fire is used before the weapon is picked up; its time then doubles: 2 × 20 s = 40
		// s.
		StageSetup.Tap(stage.buttonTouch, 2);
		Random.seed = 7;
		WalkTo(stage, Dropped("Pop_4002(Clone)"));
		Assert.Equal(3010001, PlayerAI.self.baseAI.weaponinfo.id);
		Assert.Equal(2 * 20f, PlayerAI.self.baseAI.weaponinfo.usetime, 3);
	}

	// A player's bullet takes a heart from an enemy on screen and none from one off screen; the kill and its score
	// come only with the last heart.
	[Fact]
	public void BulletsHurtOnlyEnemiesOnScreenAndTheKillComesWithTheLastHeart()
	{
		ManagerStage stage = Battle();
		ManagerEnemyWave.self.enabled = false;
		PlayerAI player = PlayerAI.self;
		EnemyAI near = Spawn(player.transform.position + new Vector3(3, 0, 0));
		// Forty units away puts this enemy off screen.
		EnemyAI far = Spawn(player.transform.position + new Vector3(0, 0, 40));
		// The near enemy has three hearts, so its third hit kills it; the far one's hit takes
		// none, and kill stays 0 until the last.
		foreach (EnemyAI enemy in new[] { near, far, near, near })
		{
			Assert.Equal(0, stage.tmpData.kill);
			Vector3 at = enemy.baseAI.list_rolearea[0].transform.position + new Vector3(0, 1, 0);
			ManagerBullet.Create(2000001, at, player.baseAI.Get_BulletNeed(), player.transform, null, null);
			EngineHost.Step();
			// Two frames: one for the bullet's trigger, one for the hit.
			EngineHost.Step();
		}
		Assert.Equal(3, far.baseAI.info_now.list_areainfo[0].hp);
		Assert.Equal(10, stage.tmpData.kill);
		EngineHost.Run(1f);
		Assert.False(near);
	}

	// A kill pops up its score, effect 900 + the enemy's score: 910 and 920 for the two soldiers.
	[Fact]
	public void AKillPopsUpTheEnemysScore()
	{
		ManagerStage stage = Battle();
		ManagerEnemyWave.self.enabled = false;
		foreach (int id in new[] { 7002001, 7002002 })
		{
			ManagerEnemyWave.self.SetEnemyCreateInfo(id, 1, PlayerAI.self.transform.position + new Vector3(0, 0, -6), null, -1);
			EngineHost.Step();
			EnemyAI enemy = EnemyAI.ally_all.Single();
			// Effect 900 plus the score: a score of 10 gives fx910.
			string popup = "fx9" + enemy.baseAI.info_now.score + "(Clone)";
			bool shown = false;
			StageSetup.Stick(stage, 42, 0, -0.9f);
			for (int i = 0; i < 300 && !shown; i++)
			{
				EngineHost.Step();
				shown = GameObject.Find(popup) != null;
			}
			EngineHost.Up();
			EngineHost.Step();
			Assert.False(enemy);
			Assert.True(shown);
		}
	}

	// A wave ends when all it sends is sent and dead: the next one starts only after the first wave's last enemy dies.
	[Fact]
	public void TheNextWaveComesWhenTheLastEnemyOfTheWaveDies()
	{
		ManagerStage stage = Battle();
		ManagerEnemyWave waves = ManagerEnemyWave.self;
		int killed = 0;
		// Each enemy is killed on the frame it appears; the wave index must stay 0 until the last
		// one dies.
		for (int i = 0; i < 900 && waves.wave_index == 0; i++)
		{
			EngineHost.Step();
			foreach (EnemyAI enemy in EnemyAI.ally_all.ToArray())
			{
				Assert.Equal(0, waves.wave_index);
				// −9 takes every heart at once.
				enemy.onProcessHp(0, -9, 0, string.Empty, enemy.transform);
				killed++;
			}
		}
		Assert.Equal(1, waves.wave_index);
		// The first wave sends seven enemies, worth 80 in all.
		Assert.Equal(7, killed);
		Assert.Equal(6 * 10 + 20, stage.tmpData.kill);
	}

	// A gold formation popped and walked over: the gold it earns, 10 a coin picked up on the way and, when the walk picks up
	// all of them, the formation's bonus of the wave's gold_bonus percent of its coins.
	static int WalkOverCoins(ManagerStage stage)
	{
		cGraphPop graph = (cGraphPop)ManagerItemPop.GoldPop(1001, 10).GetComponent(typeof(cGraphPop));
		WalkTo(stage, graph.list_child[0].gameObject);
		Assert.False(graph.list_child[0].gameObject.active);
		int picked = graph.list_child.Count(c => !c.gameObject.active);
		// The bonus is truncated before the ×10: 8 coins at 50% give 80 + 40 = 120, but 5 coins
		// give 50 + 20, not 50 + 25. A walk that misses any coin gets no bonus.
		return picked * 10 + (picked < graph.list_child.Count ? 0 : picked * ManagerEnemyWave.self.waveinfo_now.gold_bonus / 100 * 10);
	}

	// Picked-up gold counts times the gold rate; while a piggy bank lives it goes to the bank instead.
	[Fact]
	public void PickedUpGoldCountsTimesTheRateOrGoesToTheLivingPig()
	{
		ManagerStage stage = Battle(() =>
		{
			SAVEDATA.data.BuyItem(1000, 1, 0);
			SAVEDATA.data.EquipItem(EM_ITEMCATEGORY.item, 1000, 1);
		});
		ManagerEnemyWave.self.enabled = false;
		ManagerItemPop.self.enabled = false;	// only the test's coins on the way
		// A rate of 2 doubles what the coins earn.
		stage.tmpData.goldRate = 2;
		Assert.Equal(WalkOverCoins(stage) * 2, stage.tmpData.gold);
		// Item 1000 brings the piggy bank; while it lives, coins leave the stage gold as it was.
		StageSetup.Tap(stage.buttonTouch, 2);
		Assert.True(PigAI.self);
		int gold = stage.tmpData.gold;
		WalkOverCoins(stage);
		Assert.Equal(gold, stage.tmpData.gold);
	}

	// Kills fill the seed tree's bar; full, it plays its create clip and drops an item from its pop list.
	[Fact]
	public void KillsFillTheSeedTreeThatThenDropsAnItem()
	{
		ManagerStage stage = Battle(() =>
		{
			SAVEDATA.data.BuyItem(3001, 1, 0);
			SAVEDATA.data.EquipItem(EM_ITEMCATEGORY.seed, 3001, 1);
		});
		ManagerEnemyWave.self.enabled = false;
		System.Func<bool> dropped = () => GameObject.Find("Gold#1001") || GameObject.Find("Pop_3001(Clone)");
		// 19 kills do not fill the bar; the 20th starts the create clip before any frame passes.
		stage.Set_Kill(19);
		EngineHost.Run(1f);
		Assert.False(dropped());
		stage.Set_Kill(1);
		Assert.True(TreeAI.self.myanimation.IsPlaying("create"));
		EngineHost.Run(1f);
		Assert.True(dropped());
	}
}
