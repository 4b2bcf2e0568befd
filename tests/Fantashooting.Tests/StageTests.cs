using UnityEngine;
using Xunit;

public class StageTests
{
	[Fact]
	public void TimerEndsOnceThenAnswersNoLoop()
	{
		EngineHost.Reset();
		MYTIME t = new MYTIME();
		Assert.Equal(MyTimeState.NoStart, t.CheckEnd(false));
		t.Set_Block(0.5f);
		t.Start();
		EngineHost.Run(0.4f);
		Assert.Equal(MyTimeState.Run, t.CheckEnd(false));
		EngineHost.Run(0.2f);
		Assert.Equal(MyTimeState.End, t.CheckEnd(false));
		Assert.Equal(MyTimeState.NoLoop, t.CheckEnd(false));
	}

	[Fact]
	public void LoopingTimerEndsEveryBlock()
	{
		EngineHost.Reset();
		MYTIME t = new MYTIME();
		t.Set_Block(0.5f);
		t.Start();
		int ends = 0;
		for (int frame = 0; frame < 65; frame++)
		{
			EngineHost.Step();
			if (t.CheckEnd(true) == MyTimeState.End) ends++;
		}
		Assert.Equal(4, ends);
	}

	[Fact]
	public void PausedTimerHoldsUntilContinued()
	{
		EngineHost.Reset();
		MYTIME t = new MYTIME();
		t.Set_Block(1f);
		t.Start();
		EngineHost.Run(0.5f);
		t.Pause(Time.time);
		EngineHost.Run(2f);
		Assert.Equal(MyTimeState.Run, t.CheckEnd(false));
		Assert.Equal(0.5f, t.Get_TimeScale(Time.time), 2);
		t.Continue();
		EngineHost.Run(0.4f);
		Assert.Equal(MyTimeState.Run, t.CheckEnd(false));
		EngineHost.Run(0.2f);
		Assert.Equal(MyTimeState.End, t.CheckEnd(false));
	}

	[Fact]
	public void PauseCountdownRunsOnRealTimeWhileGameTimeStands()
	{
		EngineHost.Reset();
		Time.timeScale = 0;
		MYTIME t = new MYTIME();
		t.Set_Block(1f);
		t.Start(Time.realtimeSinceStartup);
		EngineHost.Run(1.1f);
		Assert.Equal(MyTimeState.Run, t.CheckEnd(false));
		Assert.Equal(MyTimeState.End, t.CheckEnd(false, Time.realtimeSinceStartup));
	}

	[Fact]
	public void RewardsAreEveryStepTheScoreReaches()
	{
		EngineHost.Reset();
		MyGameSetting.Init();
		MISSIONINFO.Read();
		MISSIONINFO.choose_mission = MISSIONINFO.GetData(101001);
		ManagerEnemyWave wave = (ManagerEnemyWave)new GameObject("wave").AddComponent(typeof(ManagerEnemyWave));
		Assert.Empty(wave.Get_ListReward(99));
		Assert.Single(wave.Get_ListReward(299));
		Assert.Equal(2, wave.Get_ListReward(300).Count);
	}

	[Fact]
	public void WavesSendTheirEnemiesAndADeathIsAKill()
	{
		NewProcess.Reset();
		ManagerStage stage = StageSetup.Open(101001);
		stage.GoBegin();
		EngineHost.Run(2f);
		EnemyAI[] enemies = EnemyAI.ally2.FindAll(e => (bool)e).ToArray();
		Assert.Equal(2, enemies.Length);
		Assert.All(enemies, e => Assert.Equal(7002001, e.baseAI.info_now.id));
		Assert.Equal(1, ManagerEnemyWave.self.wave_total);
		enemies[0].GoDie();
		Assert.Equal(enemies[0].baseAI.info_now.score, stage.tmpData.kill);
	}
}
