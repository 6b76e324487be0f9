/*
 * Runs decoupled commands from one scene singleton. Plain commands run in a coroutine that logs
 * any exception, either at once or after a delay. Result commands run directly and return their
 * value. Update commands live as components on a child GameObject named after their type, and
 * later calls reuse them. A queue links each command to the next and starts only the first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Commands;
using Jalrinor.Cs;
using UnityEngine;

/// <summary>
/// 写指令系统主要是为了解耦把各个逻辑之间的东西抽出来，让他们之间互相不知道的情况下运行。
/// 在指令系统里面，我们只需要知道该指令是否执行成功，而不需要去知道是什么地方触发的这个指令。
/// 所有的指令继承自AbsCommand。
/// </summary>
public class Commander : SingletonScript<Commander> {
    public virtual void Execute(AbsCommand command) {
        Execute(command, null);
    }

    public virtual T Execute<T>(AbsResultCommand<T> command) {
        return Execute<T>(command, null);
    }

    public virtual void Execute(Type updateCommandType) {
        Execute(updateCommandType, null);
    }

    public virtual void Execute(Type updateCommandType, object obj) {
        AbsUpdateCommand foundOrNew = FindOrNewUpdateCommand(updateCommandType);
        if(foundOrNew != null)
            foundOrNew.Execute(this, obj);
    }

    public virtual T Execute<T>(AbsResultCommand<T> command, object obj) {
        // There is no try/catch here, so unlike the void overloads, an exception from a result
        // command reaches the caller.
        return command.Execute(this, obj);
    }

    public virtual void Execute(AbsCommand command, object obj) {
        // Unity runs a started coroutine up to its first yield inside StartCoroutine, so the
        // command executes during this call, not a frame later.
        StartCoroutine(StartCommandC(command, obj));
    }

    public virtual void Execute(AbsCommand command, float delay) {
        StartCoroutine(StartCommandC(command, null, delay));
    }

    public virtual void ExecuteCommandQueue(params AbsCommand[] commands) {
        ExecuteCommandQueue(null, commands);
    }

    public virtual void ExecuteCommandQueue(object obj, params AbsCommand[] commands) {
        // The loop stops one short of the end. For three commands it sets 0 to 1 and 1 to 2, and
        // leaves the last command's nextCommand as it was. An empty array links nothing and runs
        // nothing.
        for(int i = 0; i < commands.Length - 1; i++) {
            AbsCommand c1 = commands[i];
            AbsCommand c2 = commands[i + 1];
            c1.nextCommand = c2;
        }

        if(commands.Length >= 1) {
            Execute(commands[0], obj);
        }
    }

    public AbsUpdateCommand FindOrNewUpdateCommand(Type updateCommand) {
        Transform commandsTransform = transform.Find(updateCommand.Name);

        GameObject commands = null;
        if(commandsTransform == null) {
            commands = new GameObject(updateCommand.Name);
            commands.transform.parent = transform;
        } else {
            commands = commandsTransform.gameObject;
        }
        // AddComponent needs a Component type. The as-cast yields null for a component that is not
        // an AbsUpdateCommand, and Execute(Type, object) checks for that before calling it.
        if(commands.GetComponent(updateCommand) != null)
            return commands.GetComponent(updateCommand) as AbsUpdateCommand;
        return commands.AddComponent(updateCommand) as AbsUpdateCommand;
    }

    public virtual GameObject GetGameObject<T>() {
        Transform transform = this.transform.Find(typeof(T).Name);
        if(transform == null) {
            transform =
                new GameObject(typeof(T).Name) { transform = { parent = this.transform } }.
                    transform;
        }

        return transform.gameObject;
    }

    public IEnumerator StartCommandC(AbsCommand command, object obj) {
        try {
            command.Execute(this, obj);
        } catch(Exception e) {
            Dev.Log.E(e);
        }

        yield return null;
    }

    public IEnumerator StartCommandC(AbsCommand command, object obj, float delay) {
        yield return new WaitForSeconds(delay);
        try {
            command.Execute(this, obj);
        } catch(Exception e) {
            Dev.Log.E(e);
        }

        yield return null;
    }
}
