/*
 * Delivers messages to entities that EntityManager finds by ID. DispatchMessage hands a Telegram
 * over at once, or files it in a list kept sorted by send time. DispatchDelayedMessages runs every
 * frame and drains the entries that are due. Both paths end in discharge, which only logs when the
 * receiver reports the message unhandled.
 */
using UnityEngine;
using System.Collections.Generic;
using BattleSystem;
using XTool;

/* 需求: 消息分发, 立即发送或延时发送(延时消息由MessageManager每帧调用DispatchDelayedMessages) */
public class MessageDispatcher {
	/// <summary>
	/// Created on the first call to Instance and shared from then on.
	/// </summary>
	private static MessageDispatcher instance;
	//按发送时间排序的延时消息
	private List<Telegram> _priorityQ = new List<Telegram> ();

	public static MessageDispatcher Instance () {
		if (instance == null) {
			instance = new MessageDispatcher ();
		}
		return instance;
	}

	/// <summary>
	/// 发给EntityManager里ID为receiver的实体; delay大于0时到时间才发送
	/// </summary>
	public void DispatchMessage (float delay, int sender, int receiver, int msg, MonoBehaviour extraInfo) {
		// The receiver is checked before queuing, so a bad ID is dropped with a warning even for
		// delayed messages. It is looked up again at delivery, which skips entities that are gone
		// by then.
		BaseGameEntity receiverEntity = EntityManager.Instance ().GetEntityFromID (receiver);
		if (receiverEntity == null) {
			XDebug.LogWarning ("no receiver with id : " + receiver);
			return;
		}
		Telegram telegram = new Telegram (0, sender, receiver, msg, extraInfo);
		if (delay <= 0) {
			discharge (receiverEntity, telegram);
		} else {
			telegram.DispatchTime = Time.time + delay;
			// The new message goes before the first entry with a strictly later time, so equal
			// times keep sending order. For example, a new 2 among 1, 2, 2, 3 lands before the 3.
			// An index of -1 means append.
			int index = _priorityQ.FindIndex (a => a.DispatchTime > telegram.DispatchTime);
			_priorityQ.Insert (index < 0 ? _priorityQ.Count : index, telegram);
		}
	}

	public void DispatchDelayedMessages () {
		// Only the head needs checking because the list is sorted, so the loop stops at the first
		// message that is still in the future.
		while (_priorityQ.Count > 0 && _priorityQ [0].DispatchTime <= Time.time) {
			Telegram telegram = _priorityQ [0];
			_priorityQ.RemoveAt (0);
			BaseGameEntity receiverEntity = EntityManager.Instance ().GetEntityFromID (telegram.Receiver);
			if (receiverEntity != null) {
				discharge (receiverEntity, telegram);
			}
		}
	}

	private void discharge (BaseGameEntity receiver, Telegram telegram) {
		if (!receiver.HandleMessage (telegram)) {
			XDebug.Log ("message not handled : " + telegram.Msg);
		}
	}
}
