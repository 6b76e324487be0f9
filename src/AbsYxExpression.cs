using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// Base of the nodes of a parsed condition. Parse reads the condition syntax that the interpreted
/// (AbsValueExpression) and the compiled (AbsCsValueExpression) forms share, from the loosest
/// binding to the tightest:
///   condition   = alternative { "||" alternative }
///   alternative = "!" alternative | comparison
///   comparison  = sum [ (">" | ">=" | "&lt;" | "&lt;=") sum ]
///   sum         = product { ("+" | "-") product }
///   product     = operand { ("*" | "/") operand }
///   operand     = "(" condition ")" | ["-"] value
/// A value is a bool, an integer, a float, a "quoted" string, an action name or a game-context
/// key such as og_enemy_killed; each form turns values into its own nodes, and combine joins two
/// nodes by an operator (with no right node for "!").
/// </summary>
public abstract class AbsYxExpression
{
    private static Regex sToken = new Regex("\\s*(\\|\\||>=|<=|[-+*/()!<>]|\"[^\"]*\"|[^-+*/()!<>|\\s]+)");

    public static TNode Parse<TNode>(string str, Func<string, TNode> value, Func<string, TNode, TNode, TNode> combine)
    {
        Parser<TNode> parser = new Parser<TNode>() { value = value, combine = combine };
        foreach (Match m in sToken.Matches(str))
        {
            parser.tokens.Add(m.Groups[1].Value);
        }
        TNode node = parser.Condition();
        if (parser.pos < parser.tokens.Count)
        {
            throw new FormatException("Unexpected '" + parser.tokens[parser.pos] + "' in " + str);
        }
        return node;
    }

    private class Parser<TNode>
    {
        public List<string> tokens = new List<string>();
        public int pos;
        public Func<string, TNode> value;
        public Func<string, TNode, TNode, TNode> combine;

        private bool Next(params string[] ops)
        {
            return pos < tokens.Count && Array.IndexOf(ops, tokens[pos]) >= 0;
        }

        public TNode Condition()
        {
            TNode node = Alternative();
            while (Next("||"))
            {
                pos++;
                node = combine("||", node, Alternative());
            }
            return node;
        }

        private TNode Alternative()
        {
            if (Next("!"))
            {
                pos++;
                return combine("!", Alternative(), default(TNode));
            }
            TNode node = Sum();
            if (Next(">", ">=", "<", "<="))
            {
                string op = tokens[pos++];
                node = combine(op, node, Sum());
            }
            return node;
        }

        private TNode Sum()
        {
            TNode node = Product();
            while (Next("+", "-"))
            {
                string op = tokens[pos++];
                node = combine(op, node, Product());
            }
            return node;
        }

        private TNode Product()
        {
            TNode node = Operand();
            while (Next("*", "/"))
            {
                string op = tokens[pos++];
                node = combine(op, node, Operand());
            }
            return node;
        }

        private TNode Operand()
        {
            if (Next("("))
            {
                pos++;
                TNode node = Condition();
                if (!Next(")"))
                {
                    throw new FormatException("Missing ')'");
                }
                pos++;
                return node;
            }
            string sign = Next("-") ? tokens[pos++] : string.Empty;
            if (pos >= tokens.Count || Next("||", ">=", "<=", "+", "-", "*", "/", "(", ")", "!", "<", ">"))
            {
                throw new FormatException("Missing value");
            }
            return value(sign + tokens[pos++]);
        }
    }
}
