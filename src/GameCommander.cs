/*
 * Answers cross-camp questions by scanning campCommanders: getting enemies, forwarding messages to
 * other camps, checking whether other camps are cleared, and judging whether a shot is the last
 * kill. Enemies and RandomEnemy stop at the first commander of a different camp, so with more than
 * two camps only that one is seen.
 */
using Jalrinor.Cs;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Shooter.Messages;

public class GameCommander : SingletonScript<GameCommander>
{	
	public List<CampCommander> campCommanders = new List<CampCommander>();

	public List<AbsCombatantController> Enemies (Camp selfCamp)
	{
		for (int i = 0; i < campCommanders.Count; i++)
		{
			CampCommander i1 = campCommanders[i];
			if (i1.camp != selfCamp)
			{
				return i1.combatants;
			}
		}
		return null;
	}

    public CampCommander FindCampCommander(Camp camp)
    {
        for (int i = 0; i < campCommanders.Count; i++)
        {
            CampCommander i1 = campCommanders[i];
            if (i1.camp == camp)
            {
                return i1;
            }
        }
        return null;
    }

	/// <summary>
	/// Sends the message to each non-null commander of another camp; T is the reply type passed
	/// through, and the replies are dropped.
	/// </summary>
	public void Handle<T> (Camp selfCamp, IMessageHandler source, MessageType messageType, params object[] messages)
	{
        for (int i = 0; i < campCommanders.Count; i++)
		{
			CampCommander i1 = campCommanders[i];
			if (i1 != null)
			{
				if (i1.camp != selfCamp)
				{
					i1.Handle<T>(source, messageType, messages);
				}
			}
		}
	}
	
	/// <summary>
	/// True when no other-camp commander has combatants left, and also true for an empty list.
	/// </summary>
	public bool IsClearOtherCamp (Camp selfCamp)
	{
		for (int i = 0; i < campCommanders.Count; i++)
		{
			CampCommander i1 = campCommanders[i];
			if (i1 != null)
			{
				if (i1.camp != selfCamp)
				{
					if (i1.combatants.Count > 0)
					{
						return false;
					}
					
				}
			}
		}
		return true;
	}

	
	public bool IsLastShoot(AbsItem source, AbsItem target, int damage)
	{
		int availableCount = 0;
		AbsCombatantController controller = null;

		// Only commanders marked Done count; it sums their available combatants and remembers the
		// lone one from a camp with exactly one.
		for (int i = 0; i < campCommanders.Count; i++)
		{
			CampCommander combatant1 = campCommanders[i];
			if (combatant1 != null)
			{
				if (combatant1.Done)
				{
					if (combatant1.camp != source.camp)
					{
						availableCount += combatant1.GetAvailableCount();
						if(combatant1.GetAvailableCount() == 1)
						{
							controller = combatant1.GetAvailableOne();
						}
					}
				}
			}
		}
		

		// A target that answers IsTarget decides through its own CanKill reply, overriding the
		// count check.
		if(target != null && target.Handle<bool>(source,MessageType.IsTarget)){
			return target.Handle<bool>(source,MessageType.CanKill,damage);
		}
		
		// Otherwise the shot is last only if one enemy remains in total and the target is it or
		// wraps it. Counts 1 and 0 give true if CanKill agrees; counts 1 and 1 give 2, so false.
		if(availableCount<=1 && controller!=null){
			if(controller == target || (target is WrapperCombatantController && 
				((WrapperCombatantController)target).item == controller)){
				if(availableCount == 1){
					return controller.Handle<bool>(source,MessageType.CanKill,damage);
				}
			}
		}

		return false;
	}
	
	/// <summary>
	/// Null when every commander shares selfCamp.
	/// </summary>
	public AbsCombatantController RandomEnemy (Camp selfCamp)
	{
		for (int i = 0; i < campCommanders.Count; i++)
		{
			CampCommander i1 = campCommanders[i];
			if (i1.camp != selfCamp)
			{
				return i1.RandomCombatant();
			}
		}
		return null;
	}

}
