/*
 * Starts a test battle by adding a BattleManager to this object and handing it hand-built battle
 * data. Start uses the monster-based setup. The other methods build the data the same way, from a
 * level ID or from a hero item.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 测试战场
/// </summary>
public class TestBattleInit : MonoBehaviour
{
	private BattleSystem.BattleManager _manager;

	void Start()
	{
		testInitBattleWithMonster();
	}
    private void test()
    {
        TweenScale tool = gameObject.AddComponent<TweenScale>();
        tool.from = Vector3.one;
        tool.to = Vector3.one;
        Keyframe key = new Keyframe();
        key.value = 0;
        key.time = 0;
        tool.animationCurve.AddKey(key);
    }
	/// <summary>
	/// 给予等级ID初始化战斗
	/// </summary>
	private void testInitBattleWithLevel()
	{
		_manager = gameObject.AddComponent<BattleSystem.BattleManager>();

		BattleSystem.BattleData_2 battleData = new BattleSystem.BattleData_2();
		battleData.levelID = 11101;

		_manager.InitBattle(battleData);
	}

	/// <summary>
	/// 给予怪物属性初始化战斗
	/// </summary>
	private void testInitBattleWithMonster()
	{
		// The data type is generic over the actor property type, so the same InitBattle call
		// accepts monster or hero entries.
		BattleSystem.BattleData<BattleSystem.BattledActorProperty<GameData.PBMonsterProperty>> battleData = new BattleSystem.BattleData<BattleSystem.BattledActorProperty<GameData.PBMonsterProperty>>();

		// Only the first of three background slots is named; the other two stay null.
		battleData.bgArray = new string[3];
		battleData.bgArray[0] = "scene01_01";
		battleData.battleTime = 30;

		// enemiesArray is a list of lists; here it holds one inner list containing a single enemy
		// with only its ID set.
		battleData.enemiesArray = new List<List<BattleSystem.BattledActorProperty<GameData.PBMonsterProperty>>>();

		List<BattleSystem.BattledActorProperty<GameData.PBMonsterProperty>> enemies = new List<BattleSystem.BattledActorProperty<GameData.PBMonsterProperty>>();
		BattleSystem.BattledActorProperty<GameData.PBMonsterProperty> enemy = new BattleSystem.BattledActorProperty<GameData.PBMonsterProperty>();
		enemy.ActorProtperty = new GameData.PBMonsterProperty();
		enemy.ActorProtperty.ID = 1001;
		enemies.Add(enemy);

		battleData.enemiesArray.Add(enemies);

		// The manager is added only after the data is complete, and it receives the data straight
		// away through InitBattle.
		_manager = gameObject.AddComponent<BattleSystem.BattleManager>();

		_manager.InitBattle<BattleSystem.BattledActorProperty<GameData.PBMonsterProperty>>(battleData);
	}

	/// <summary>
	/// 给予角色初始化战斗
	/// </summary>
	private void testInitBattleWithHero()
	{
		// Same shape as the monster setup, with a hero item of ID 1 in place of the monster.
		BattleSystem.BattleData<BattleSystem.BattledActorProperty<GameData.PBHeroItem>> battleData = new BattleSystem.BattleData<BattleSystem.BattledActorProperty<GameData.PBHeroItem>>();

		battleData.bgArray = new string[3];
		battleData.bgArray[0] = "scene01_01";
		battleData.battleTime = 30;

		battleData.enemiesArray = new List<List<BattleSystem.BattledActorProperty<GameData.PBHeroItem>>>();

		List<BattleSystem.BattledActorProperty<GameData.PBHeroItem>> enemies = new List<BattleSystem.BattledActorProperty<GameData.PBHeroItem>>();
		BattleSystem.BattledActorProperty<GameData.PBHeroItem> enemy = new BattleSystem.BattledActorProperty<GameData.PBHeroItem>();
		enemy.ActorProtperty = new GameData.PBHeroItem();
		enemy.ActorProtperty.ID = 1;
		enemies.Add(enemy);

		battleData.enemiesArray.Add(enemies);

		_manager = gameObject.AddComponent<BattleSystem.BattleManager>();

		_manager.InitBattle<BattleSystem.BattledActorProperty<GameData.PBHeroItem>>(battleData);
	}
}
