/*
 * Builds a condition tree of AbsYxExpression nodes from text. Literal tokens become fixed
 * ValueNodes, and other lettered tokens become GameContextNodes that are read from GameContext at
 * each evaluation. StartListening parses the text to collect those keys and subscribes OnKeyChange
 * to each one. On any change the whole expression is re-evaluated, and the single stored callback
 * runs when it is true. Instances are created directly, not cached.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Jalrinor.Cs;
using Jalrinor.Excel;

public class GameContextBoolExpression: BoolExpression
{
    public List<string> gameContextKeys;
    public List<Type> valueTypes;
    public Action onTrigger;

    public class GameContextNode : AbsValueNode<IComparable>
    {
        public string key;

        public GameContextNode(string key)
        {
            this.key = key;
        }

        /// <summary>
        /// Resolves bracketed sub-keys from the innermost outward until none remain. With level
        /// holding 3, hp_[level] becomes hp_3. In a[b[c]] only [c] matches at first; it is swapped
        /// for its value, and the resulting [b…] bracket is resolved on the next pass.
        /// </summary>
        public static string Parse(string str){
            MatchCollection mc;
            Regex reg = new Regex("(?<=[\\[])[^\\[\\]]*(?=[\\]])");   //正则表达式,匹配[]中的内容

            mc = reg.Matches(str);            
            do
            {
                foreach (Match m in mc)
                {
                    //替换[]中的内容
                    str = str.Replace("[" + m.Value + "]", GameContext.Instance.GetValue(m.Value).ToString());
                }
                // Rescanning is needed because an inserted value may itself contain brackets.
                mc = reg.Matches(str);
            } while (mc.Count > 0);
            return str;
        }

        public override IComparable Result()
        {

            // The fully substituted string is the key actually read, so the result can change when
            // a bracketed key changes.
            string replacedString = Parse(key);
            
            return GameContext.Instance.GetValue(replacedString);
        }
    }

    public class ValueNode : AbsValueNode<IComparable>
    {
        public IComparable value;

        public ValueNode(IComparable value)
        {
            this.value = value;
        }

        public override IComparable Result()
        {
            return value;
        }
    }

    public GameContextBoolExpression(string expressionStr):base(expressionStr)
    {
        gameContextKeys = new List<string>();
        valueTypes = new List<Type>();      
    }

  

    public override AbsYxExpression DefaultValueNode(string str)
    {
        AbsYxExpression valueNode = null;

        if (StringUtils.IsBool(str))
        {
            valueNode = new ValueNode(Convert.ToBoolean(str));
            valueTypes.Add(typeof(bool));
            return valueNode;
        }

        if (StringUtils.ContainsLetter(str))
        {
            if (AIInfo.IsAction(str))
            {
                valueNode = new ValueNode(str);
                valueTypes.Add(typeof(string));
                return valueNode;
            }

            if (str.Contains("\""))
            {
                valueNode = new ValueNode(str.Trim(new char[] { '\"' }));

                valueTypes.Add(typeof(string));
                return valueNode;
            }

            // Unlike the literal branches this adds a key instead of a type, so valueTypes does
            // not line up one-to-one with tokens.
            valueNode = new GameContextNode(str);
            gameContextKeys.Add(str);
            
            return valueNode;
        }

         if (StringUtils.IsInteger(str))
        {
            valueNode = new ValueNode(Convert.ToInt32(str));
            valueTypes.Add(typeof(int));

            return valueNode;
        }

        valueNode = new ValueNode(Convert.ToSingle(str));
        valueTypes.Add(typeof(float));
        
        return valueNode;
    }

    protected virtual void OnKeyChange(string key, object[] messages){
        
        if (Value())
        {
            onTrigger?.Invoke();
        }
    }

    

    public virtual void StartListening(Action onTrigger)
    {
        Parse();
        
        // Only one callback is kept; a second call replaces the first.
        this.onTrigger = onTrigger;

        for (int i = 0; i < gameContextKeys.Count; i++)
        {
            GameContext.Instance.RegisterKeyListener(gameContextKeys[i], OnKeyChange);
        }
    }

    /// <summary>
    /// Drops the callback and unsubscribes every collected key, whoever started listening.
    /// </summary>
    public virtual void StopListening()
    {
        onTrigger = null;
        for (int i = 0; i < gameContextKeys.Count; i++)
        {
            GameContext.Instance.UnregisterKeyListener(gameContextKeys[i], OnKeyChange);
        }
    }
}
