/*
 * Base MonoBehaviour for UI scripts. It subscribes OnHandleAction to UIActionHandler in Awake and
 * unsubscribes in OnDestroy. The default handler returns false; subclasses override it to react to
 * actions. The helper methods pass state changes to ShooterUIManager and tasks to TaskManager.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Tasks;
using Jalrinor.UI;

public class ShooterUIHandler : MonoBehaviour
{
    public ShooterUIHandler()
    {
        return;
    }
    
    public virtual void Awake()
    {
        // The matching -= in OnDestroy keeps a destroyed handler from still receiving actions.
        UIActionHandler.Instance.onHandleAction += OnHandleAction;
    }
    
    public virtual void BackState()
    {
        SingletonScript<ShooterUIManager>.Instance.Last();
    }
    
    public virtual void ChangeState(string name, params object[] messages)
    {
        SingletonScript<ShooterUIManager>.Instance.Next(name, null, null, null, null, true, messages);
    }
    
    private void OnDestroy()
    {
        UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        return;
    }
    
    /// <summary>
    /// Returning false reports the action as not handled by this script.
    /// </summary>
    public virtual bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
    {
        return false;
    }
    
    public virtual void Submit(ITask task)
    {
        Singleton<TaskManager>.Instance.Submit(task);
    }
}
