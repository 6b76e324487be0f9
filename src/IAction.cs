/*
 * One-method contract; implementers do their work inside Action.
 */
using System;

public interface IAction {
    /// <summary>
    /// 执行
    /// </summary>
    void Action();
}
