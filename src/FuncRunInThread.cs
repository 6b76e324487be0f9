/*
 * Wraps a Func<T> so that Run calls it and returns its result as object.
 */
using System;
using UnityEngine;

public class FuncRunInThread<T> : RunInThread {
    private Func<T> func;

    public FuncRunInThread(Func<T> func){
        this.func = func;
    }

    public override object Run() {
        return func();
    }
}
