/*
 * Plays a timed intro story before a battle. Init loads the story panel and hooks its Go button,
 * and a coroutine adds the effect and audio, then waits 31.1 seconds. Either the timeout or the
 * button ends the story, which destroys the panel and this component and then starts the battle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BattleSystem;

public class StoryMgr : MonoBehaviour
{
	private GameObject _storyPanel;
	private GameObject _storyEffect;
	private Battle _battle;
	
	private GameObject _goButton;

	private GameObject _guochangMP3;

	void Start()
	{

	}


	public void Init(Battle battle)
	{
		_battle = battle;
		if (_storyPanel == null)
		{
			_storyPanel = GameTool.Tool.LoadPrefab("Prefabs/BattleScene/UI/StoryPanel2","UI Root");
			// Renamed so that the Find path in the next step matches the loaded panel.
			_storyPanel.name = "StoryPanel";
		}

		if (_goButton == null)
		{
			_goButton = GameObject.Find("StoryPanel/FGPanel/GoSprite");
			UIEventListener.Get(_goButton).onClick = (UIEventListener.VoidDelegate)handleButtonEvent;
		}

		StartCoroutine(initStoryEffect());
	}

	//初始化剧情,持续31.1秒
	IEnumerator initStoryEffect()
	{
		if (_storyEffect == null)
		{
			_storyEffect = GameTool.Tool.LoadPrefab("Common/ui_4/GDCH", _storyPanel.transform);
			_storyEffect.AddComponent<JalbeRex.Common.ScreenAdapter>().BackgroundAdapter(_storyEffect);
		}

		if (_guochangMP3 == null)
		{
			_guochangMP3 = GameTool.Tool.LoadPrefab("AudioPrefabs/UIAudio/story", _storyPanel.transform);
		}

		yield return new WaitForSeconds(31.1f);

		goEvent();
	}

	private void handleButtonEvent(GameObject obj)
	{
		switch (obj.name)
		{
			case "GoSprite":
				goEvent();
				break;
			default:
				break;
		}
	}

	void goEvent()
	{
		StopCoroutine("initStoryEffect");
		endStory();
	}

	private void endStory()
	{
		if (_battle != null)
		{
			// Without a Battle from Init, ending does nothing. Removal comes first; destroying
			// this component also ends any coroutine it is still running.
			Remove();
			_battle.InitBattle_new();
		}
	}

	private void Remove()
	{
		Destroy(this);
		if (_storyEffect != null)
		{
			Destroy(_storyEffect);
		}

		if (_guochangMP3 != null)
		{
			Destroy(_guochangMP3);
		}

		if (_storyPanel != null)
		{
			Destroy(_storyPanel);
		}
	}
}
