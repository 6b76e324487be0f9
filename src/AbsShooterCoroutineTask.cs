/*
 * Coroutine task base that gets the shared GameObjectPool instance when each task is built.
 */
using Jalrinor.Tasks;

public abstract class AbsShooterCoroutineTask : AbsCoroutineTask 
{
    public GameObjectPool goPool = GameObjectPool.Instance;
}
