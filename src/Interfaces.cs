/*
 * Contracts that tie together fighters, cover spots, weapons, camera behaviour, commands and
 * input. Cover spots (IBlindage) and hiders (IShirker) point at each other through CurrentShirker
 * and CurrentBlindage, and each side gets OnGoto, OnArrive and OnLeave. Weapon and holder methods
 * take the other party as an argument, so fire, reload, recoil and damage steps are reachable from
 * either side. Members that return IEnumerator are shaped for Unity coroutines.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Shooter.Skills;

public interface IAIInfo
{
    void Check();

    Jalrinor.Excel.AIInfo Info { get; set; }
}

/// <summary>
/// LastBlindage and NextBlindage let spots be linked both ways into a chain, and IsAvailable is
/// settable by callers.
/// </summary>
public interface IBlindage
{
    void Destroy(BlindageType blindageType);

    void OnArrive(IShirker shirker);

    void OnGoto(IShirker shirker);

    void OnLeave(IShirker shirker);

    void OnPreArrive(IShirker shirker);

    BlindageType BType { get; set; }

    IShirker CurrentShirker { get; set; }

    bool IsAvailable { get; set; }

    IBlindage LastBlindage { get; set; }

    IBlindage NextBlindage { get; set; }
}

/// <summary>
/// Handlers are Func&lt;T, bool&gt; keyed by event type T, and OnHandle returns a bool, the same
/// type the handlers return.
/// </summary>
public interface IBusHandler
{
    void ClearHandler<T>();

    void ClearHandlerAll();

    bool OnHandle<T>(T theEvent);

    void RegisterHandler<T>(System.Func<T, bool> handler);

    void UnregisterHandler<T>(System.Func<T, bool> handler);
}

/// <summary>
/// Enter receives the action being left and Exit the one being entered, plus free-form message
/// arguments.
/// </summary>
public interface ICameraAction
{
    void Enter(ICameraAction lastAction, params object[] messages);

    void Exit(ICameraAction nextAction, params object[] messages);

    void Refresh();
}

public interface ICameraFov
{
    void LerpFov(float from, float to, float time);
}

public interface ICameraRotate
{
    void Rotate(Vector3 offset, float t);
}

public interface ICameraShake
{
    void Recoil(float value);

    void Shake(float value);
}

public interface ICombatant
{
    IEnumerator AttackC();

    IEnumerator DieC(params object[] messageParams);

    IEnumerator Init();
}

public interface ICombatantSpwan
{
    bool IsSpawnDone();

    void ResetSpawn();

    GameObject Spawn();

    GameObject Spawn(string path);
}

public interface ICommando
{
    void Execute();

    void OnFinish();

    void OnProccess();

    void OnStart();
}

/// <summary>
/// Execute and ITarget.Accept both take a command plus params object[] messages and report the
/// outcome as a bool.
/// </summary>
public interface IExecutor
{
    bool Execute(ICommando command, params object[] messages);
}

/// <summary>
/// Combines shooter message handling with skill ownership; the generic Handle overload takes a
/// SwitchMessage keyed by MessageType.
/// </summary>
public interface IInputController : Jalrinor.Shooter.Messages.IMessageHandler, ISkillUser
{
    void Handle<T>(Jalrinor.Shooter.Messages.IMessageHandler source, Jalrinor.Cs.SwitchMessage<Jalrinor.Shooter.Messages.MessageType, T> switchMessage, params object[] messages);

    void Handle(Jalrinor.Shooter.Messages.IMessageHandler source, Jalrinor.Shooter.Messages.MessageType messageType, params object[] messages);

    void OnComboTrigger();

    void OnDrag(GameObject go, Vector2 delta);

    bool Attacking { get; set; }

    bool CanDrag { get; set; }
}

public interface IItemInfo
{
    int Count { get; }

    string ItemId { get; }
}

public interface IMovement
{
    void Move();
}

public interface IShirker
{
    IEnumerator GotoC(IBlindage blindage);

    IEnumerator Hide();

    IEnumerator HideC(IBlindage blindage);

    void OnArrive(IBlindage blindage);

    void OnGoto(IBlindage blindage);

    void OnLeave(IBlindage blindage);

    IEnumerator Show();

    IEnumerator ShowC(IBlindage blindage);

    IBlindage CurrentBlindage { get; set; }
}

public interface ITarget
{
    bool Accept(ICommando command, IExecutor executor, params object[] messages);
}

public interface IWeapon
{
    void Damage(IWeaponHolder holder);

    void Fire(IWeaponHolder holder);

    Jalrinor.Excel.WeaponInfo GetWeaponInfo();

    void Recoil(IWeaponHolder holder);

    void Reload(IWeaponHolder holder);

    void SetWeaponInfo(Jalrinor.Excel.WeaponInfo weaponInfo);

    IEnumerator Use(IWeaponHolder holder);
}

public interface IWeaponHolder
{
    void ChangeWeapon(IWeapon weapon);

    IWeapon CurrentWeapon();

    void Damage(IWeapon weapon);

    Vector3 GetAimPosition();

    bool IsShowFire();

    bool IsShowTrajectory();

    void Recoil(IWeapon weapon);

    void Reload(IWeapon weapon);
}
