/*
 * Compiles a text condition into a System.Linq.Expressions tree whose leaf tokens are resolved by
 * DefaultValueNode, then re-evaluates it whenever a referenced GameContext key changes. Get caches
 * one instance per expression string, so every caller of the same string shares its trigger list
 * and key subscriptions. StartListening parses first, because gameContextKeys is only filled while
 * tokens are resolved, and then subscribes OnKeyChange to each key. OnKeyChange runs every stored
 * trigger only when Value() is true.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Jalrinor.Cs;
using Jalrinor.Excel;
using UnityEngine;
public class GameContextBoolCsExpression : BoolCsExpression
{
    /// <summary>
    /// Tokens resolved through GameContext, filled during parsing; these are the keys that
    /// StartListening and StopListening subscribe and unsubscribe.
    /// </summary>
    public List<string> gameContextKeys;
    /// <summary>
    /// Type of each literal token in parse order; context-backed tokens add no entry here.
    /// </summary>
    public List<Type> valueTypes;
    public List<Action<object[]>> onTriggers;
    public GameContextBoolCsExpression(string expressionStr) : base(expressionStr)
    {
        gameContextKeys = new List<string>();
        valueTypes = new List<Type>();  
        onTriggers =  new List<Action<object[]>>();
    }

    /// <summary>
    /// Cache behind Get, keyed by the exact expression string; only Get writes to it and nothing
    /// here removes entries.
    /// </summary>
    private static Dictionary<string, GameContextBoolCsExpression> sExpDict = new Dictionary<string, GameContextBoolCsExpression>();

    public void ClearListeners()
    {
        if (onTriggers != null) onTriggers.Clear();
    }

    /// <summary>
    /// Token order matters: a StringUtils.IsBool match is taken first, then any token with a letter
    /// becomes an action name, a quoted string or a context lookup, and only letter-free tokens
    /// reach the int and float parsing.
    /// </summary>
    public override Expression DefaultValueNode(string str)
    {
        Expression exp = null;

        if (StringUtils.IsBool(str))
        {
            exp = Expression.Constant(Convert.ToBoolean(str),typeof(bool));
            valueTypes.Add(typeof(bool));
            return exp;
        }

        if (StringUtils.ContainsLetter(str))
        {
            if (AIInfo.IsAction(str))
            {
                exp = Expression.Constant(str,typeof(string));
                valueTypes.Add(typeof(string));
                return exp;
            }

            if (str.Contains("\""))
            {
                // Trim drops quotes only at the two ends, so "idle" with its quotes becomes the
                // string idle.
                exp = Expression.Constant(str.Trim(new char[] { '\"' }),typeof(string));
                valueTypes.Add(typeof(string));
                return exp;
            }

            ConstantExpression gameContextExp = Expression.Constant(GameContext.Instance);

            MethodInfo methodInfo = GameContext.Instance.GetMethodInfo(str);
            // When no method is found, exp stays null, yet the key is still recorded and null is
            // returned.
            if (methodInfo != null)
            {
                if (methodInfo.GetParameters().Length > 0)
                {
                    // Methods that take parameters receive the token text itself as their single
                    // argument.
                    ConstantExpression keyExp = Expression.Constant(str);
                    exp = Expression.Call(gameContextExp, methodInfo, keyExp);
                }
                else
                {
                    exp = Expression.Call(gameContextExp,methodInfo);
                }
            }
            
            gameContextKeys.Add(str);
            return exp;
        }

        if (StringUtils.IsInteger(str))
        {
            exp = Expression.Constant(Convert.ToInt32(str),typeof(int));
            valueTypes.Add(typeof(int));
            return exp;
        }

        // Anything left, such as 1.5, becomes a float; Convert.ToSingle throws FormatException
        // when the text is not a number.
        exp = Expression.Constant(Convert.ToSingle(str),typeof(float));
        valueTypes.Add(typeof(float));
        return exp;
    }


    public static GameContextBoolCsExpression Get(string expressionStr)
    {
        GameContextBoolCsExpression exp = null;

        if(!sExpDict.TryGetValue(expressionStr,out exp)){
            exp = new GameContextBoolCsExpression(expressionStr);

            sExpDict[expressionStr] = exp;
        }

        return exp;
    }

    protected virtual void OnKeyChange(string key, object[] messages){
        if (Value())
        {
            if (onTriggers != null)
            {
                for (int i = 0; i < onTriggers.Count; i++)
                {
                    Action<object[]> onTrigger = onTriggers[i];
                    if (onTrigger != null)
                    {
                        onTrigger(messages);
                    }
                }
            }   
        }
    }

    

    public virtual void StartListening(Action<object[]> onTrigger)
    {
        Parse();
        if (onTriggers != null)
        {
            onTriggers.Add(onTrigger);
        }
        
        for (int i = 0; i < gameContextKeys.Count; i++)
        {
            GameContext.Instance.RegisterKeyListener(gameContextKeys[i], OnKeyChange);
        }
    }

    /// <summary>
    /// Unregisters the keys only once no triggers remain in the shared list, so remaining
    /// listeners keep firing.
    /// </summary>
    public virtual void StopListening(Action<object[]> onTrigger)
    {
        if (onTriggers != null)
        {
            onTriggers.Remove(onTrigger);
        }
        
        if (onTriggers == null || onTriggers.Count == 0)
        {
            for (int i = 0; i < gameContextKeys.Count; i++)
            {
                GameContext.Instance.UnregisterKeyListener(gameContextKeys[i], OnKeyChange);
            }
        }
    }
}
