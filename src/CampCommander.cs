/*
 * Tracks one side's combatants, relays messages to all of them, and rations aiming, grenade, heal
 * and RPG actions. Added combatants and their items are stamped with this side and commander. A
 * death or disappearance removes the combatant; a death also credits its experience and money, and
 * every removal updates enemy counters in the game context. Two ticker sets gate actions: a
 * per-message cooldown started by Do, and a lock taken by a given locker through Lock and released
 * by Unlock. Update must run each frame to advance both sets.
 */
using UnityEngine;
using System.Collections.Generic;
using Jalrinor.Shooter.Messages;
using Jalrinor.Times;

public class CampCommander : MonoBehaviour, Jalrinor.Shooter.Messages.IMessageHandler
{
	public Camp camp;

	public List<AbsCombatantController> combatants = new List<AbsCombatantController>();

	public KeyTickers<MessageType> messageTickers = new KeyTickers<MessageType>();

	public KeyTickers<MessageType> messagelockers = new KeyTickers<MessageType>();

	public virtual void AddCombatant(AbsCombatantController combatant)
	{
		// Null and already-present combatants are ignored, so the event handler is never
		// subscribed twice.
		if (!(combatant != null) || combatants.Contains(combatant))
		{
			return;
		}
		AbsItem[] componentsInChildren = combatant.GetComponentsInChildren<AbsItem>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			componentsInChildren[i].camp = camp;
			componentsInChildren[i].commander = this;
		}
		combatant.onItemEvent = (AbsItemController<CombatantStateType>.OnItemEvent<CombatantStateType>)System.Delegate.Combine(combatant.onItemEvent, new AbsItemController<CombatantStateType>.OnItemEvent<CombatantStateType>(OnCombatantEvent));
		combatants.Add(combatant);
		Jalrinor.Cs.Singleton<GameContext>.Instance.SetKv("og_enemy_count", combatants.Count);
	}

	public virtual void Awake()
	{
		messageTickers.AddTicker(MessageType.Aim, 1f);
		messageTickers.AddTicker(MessageType.UseGrenade, 5f);
		messageTickers.AddTicker(MessageType.UseHeal, 15f);
		messageTickers.AddTicker(MessageType.UseRpg, 15f);
		messagelockers.AddTicker(MessageType.Aim, 2f);
		messagelockers.AddTicker(MessageType.UseGrenade, 5f);
		messagelockers.AddTicker(MessageType.UseHeal, 15f);
		messagelockers.AddTicker(MessageType.UseRpg, 15f);
	}

	/// <summary>
	/// A locker that holds a running lock may always act. Otherwise a running cooldown blocks
	/// everyone, and when the cooldown is idle the lock ticker decides through IsVisitable. A
	/// message with no lock ticker, such as one not set up in Awake, is always refused.
	/// </summary>
	public virtual bool CanDo(MessageType message, object locker)
	{
		KeyTicker<MessageType> keyTicker = messageTickers.FindTicker(message);
		KeyTicker<MessageType> keyTicker2 = messagelockers.FindTicker(message);
		if (keyTicker2 != null && keyTicker2.IsRunning() && keyTicker2.IsLocker(locker))
		{
			return true;
		}
		if (keyTicker != null && keyTicker.IsRunning())
		{
			return false;
		}
		return keyTicker2 != null && keyTicker2.IsVisitable(locker);
	}

	public virtual void Do(MessageType message)
	{
		messageTickers.Trigger(message);
	}

	public virtual int GetAvailableCount()
	{
		return combatants.Count;
	}

	public virtual AbsCombatantController GetAvailableOne()
	{
		return combatants[0];
	}

	public virtual T Handle<T>(Jalrinor.Shooter.Messages.IMessageHandler source, MessageType messageType, params object[] messages)
	{
		for (int i = 0; i < combatants.Count; i++)
		{
			combatants[i].Handle<T>(source, messageType, messages);
		}
		return default(T);
	}

	public virtual void Lock(MessageType message, object locker)
	{
		messagelockers.Trigger(message, locker);
	}

	public virtual void OnCombatantEvent(AbsItemController<CombatantStateType> combatant, CombatantStateType itemStateType)
	{
		switch (itemStateType)
		{
		case CombatantStateType.Die:
		{
			AbsCombatantController absCombatantController = (AbsCombatantController)(object)combatant;
			Jalrinor.Cs.Singleton<GameContext>.Instance.player_exp_tmp += absCombatantController.characterInfo.exp;
			Jalrinor.Cs.Singleton<GameContext>.Instance.player_money_tmp += absCombatantController.characterInfo.money;
			RemoveCombatant(absCombatantController);
			break;
		}
		case CombatantStateType.Disappear:
		case CombatantStateType.DisappearFailed:
			RemoveCombatant((AbsCombatantController)(object)combatant);
			break;
		}
	}

	public virtual AbsCombatantController RandomCombatant()
	{
		if (combatants.Count <= 0)
		{
			return null;
		}
		// Subtracting 0.01 keeps the truncated index below the count: with three combatants the
		// float is at most 2.99, giving an index from 0 to 2.
		return combatants[(int)Random.Range(0f, (float)combatants.Count - 0.01f)];
	}

	public virtual void RemoveCombatant(AbsCombatantController combatant)
	{
		// Hostage controllers are never removed here, so they stay in the list and in the counts.
		if (combatants.Contains(combatant) && !(combatant is AIHostageController))
		{
			combatant.onItemEvent = (AbsItemController<CombatantStateType>.OnItemEvent<CombatantStateType>)System.Delegate.Remove(combatant.onItemEvent, new AbsItemController<CombatantStateType>.OnItemEvent<CombatantStateType>(OnCombatantEvent));
			combatants.Remove(combatant);
			Jalrinor.Cs.Singleton<GameContext>.Instance.SetKv("og_enemy_count", combatants.Count);
			// The killed counter is raised by one through an updater delegate instead of a fixed
			// value.
			Jalrinor.Cs.Singleton<GameContext>.Instance.SetKv("og_enemy_killed", (int enermyKilled) => enermyKilled + 1);
		}
	}

	public virtual void Unlock(MessageType message, object locker)
	{
		messagelockers.Unlock(message);
	}

	public virtual void Update()
	{
		messageTickers.Update();
		messagelockers.Update();
	}

	public virtual bool Done
	{
		get
		{
			return true;
		}
	}
}
