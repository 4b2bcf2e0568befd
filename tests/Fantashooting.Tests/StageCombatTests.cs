using System.Linq;
using UnityEngine;
using Xunit;

public class StageCombatTests
{
	static ManagerStage Battle()
	{
		ManagerStage stage = StageSetup.Open(101001);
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
		ManagerEnemyWave.self.enabled = false;
		PlayerAI player = PlayerAI.self;
		Vector3 from = player.transform.position;
		StageSetup.Stick(stage, 41, 0.9f, 0);
		EngineHost.Run(0.5f);
		EngineHost.Up();
		EngineHost.Step();
		Assert.True(player.transform.position.x > from.x + 1);
		ManagerEnemyWave.self.SetEnemyCreateInfo(7002001, 1, player.transform.position + new Vector3(0, 0, -6), null, -1);
		EngineHost.Step();
		EnemyAI enemy = EnemyAI.ally2.Single();
		StageSetup.Stick(stage, 42, 0, -0.9f);
		for (int i = 0; i < 90 && enemy.baseAI.info_now.list_areainfo[0].hp == 3; i++) EngineHost.Step();
		Assert.Equal(2, enemy.baseAI.info_now.list_areainfo[0].hp);
		Assert.Equal(0, stage.tmpData.kill);
		bool dieEffect = false;
		for (int i = 0; i < 90 && enemy; i++)
		{
			EngineHost.Step();
			dieEffect |= GameObject.Find("fx001(Clone)") != null;
		}
		EngineHost.Up();
		Assert.False(enemy);
		Assert.True(dieEffect);
		Assert.Equal(10, stage.tmpData.kill);
	}
}
