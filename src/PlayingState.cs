using UnityEngine;
using System.Collections;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.UI;

/// <summary>
/// Scene parameters for entering the playing state, including the player and opponent info returned
/// by the server.
/// </summary>
public class PlayingSceneParam : ShooterSceneParam
{
    /// <summary>
    /// 关卡信息
    /// </summary>
    public MissionInfo missionInfo;

    /// <summary>
    /// 服务器返回的参数 玩家信息
    /// </summary>
    public Temp_ShooterResponse.Types.ShooterUser playerInfo;

    /// <summary>
    /// 服务器返回的参数 pk对手信息
    /// </summary>
    public Temp_ShooterResponse.Types.ShooterUser enemyInfo;
}

/// <summary>
/// 潜入状态
/// </summary>
public class PlayingState : AbsShooterCoroutineUIState
{
    /// <summary>
    /// 资源标识
    /// </summary>
    /// <returns>获取该标识后去载入 </returns>
    public override string Key() { return "STATE_PLAYING"; }

    /// <summary>
    /// 报喜
    /// </summary>
    /// <param name="state">哪个状态的报喜 </param>
    /// <param name="messages">可变参数，可约定的更强类型或业务约束</param>
    /// <returns>用Unity协程实现 所以大部分的函数体ret IEnumerator </returns>
    public override IEnumerator Usurp(AbsUIState state, params System.Object[] messages)
    {              
        // 暂停菜单关闭
        GameObjectPool.Instance.Find("pause_01panel").SetActiveRecursively(false);

        // Hiding the pause panel is the only entry work; the single yield ends the coroutine after
        // one frame.
        yield return null;       
    }

    /// <summary>
    /// 报丧
    /// </summary>
    /// <param name="state">哪个状态的报丧 </param>
    /// <param name="messages">可变参数，可约定的更强类型或业务约束</param>
    /// <returns>用Unity协程实现 所以大部分的函数体ret IEnumerator </returns>
    public override IEnumerator Usurped(AbsUIState state, params System.Object[] messages)
    {   
        // Leaving this state needs no cleanup; the coroutine just yields once.
        yield return null;
    }

    /// <summary>
    /// 后退状态
    /// </summary>
    public override AbsUIState LastState { 
        get
        {
            // Going back from play leads to the pause state, looked up by key each time the
            // property is read.
            return SingletonScript<ShooterUIManager>.Instance.Get("STATE_PAUSE");
        }
    }
}
