/*
 * Plain task base holding the shared GameObjectPool, with helpers that step ShooterUIManager back
 * or on to a named state with messages and that submit further tasks to TaskManager.
 */
using Jalrinor.Cs;
using Jalrinor.Tasks;

public abstract class AbsShooterNormalTask : AbsNormalTask 
{
    public GameObjectPool goPool = GameObjectPool.Instance;

    public virtual void BackState()
    {
        SingletonScript<ShooterUIManager>.Instance.Last();
    }

    public virtual void ChangeState(string name, params object[] messages)
    {
        SingletonScript<ShooterUIManager>.Instance.Next(name, null, null, null, null, true, messages);
    }
    
    public virtual void Submit(ITask task)
    {
        Singleton<TaskManager>.Instance.Submit(task);
    }
}
