/*
 * Turns a condition string such as "Mode!=2" into an operator and a comparison value tied to one
 * Key, and evaluates it against that key's current value on demand. BranchNode.HideWhen builds one
 * per hide rule and re-checks them whenever the linked key changes, hiding the node when any is
 * true. IntKey links compare numerically with six operators; other key types compare as text with
 * only = and !=.
 */
using System;
using System.Text.RegularExpressions;

namespace Configurator
{
    public class Conditional
    {
        public Key LinkedKey;
        public string Operator;
        public string Value;

        public Conditional(Key link, string condition)
        {
            LinkedKey = link;
            Parse(condition);
        }

        public void Parse(string cond)
        {
            // need to have an =, <,>,!, <=, >=, etc.
            Regex r = new Regex(@"([=<>!]+)([^=<>!]*)");
            // Match scans for the first run of operator characters, so a leading field name is
            // skipped: "Mode!=2" gives Operator "!=" and Value "2". Value stops at the next
            // operator character and is not trimmed, so "Mode = 2" gives " 2".
            Match m = r.Match(cond);

            // m.Groups[] will have 3 items (in this form, anyway):
            // Group[0]  = Capture[0] whole thing, Index=0, Length=<n>,     Value=<xxxxxxx>
            // Group[1]  = Capture[0] whole thing, Index=0, Length=1,       Value=<x>
            // Group[2]  = Capture[0] whole thing, Index=1, Length=<n>-1,   Value=<xxxxx>
            if (m.Success && (m.Groups.Count == 3))
            {
                Operator = m.Groups[1].Value;
                Value = m.Groups[2].Value;
            }
            else
            {
                App.Log.Throw("Conditional.Parse:  format error.");
            }
        }

        public bool IsTrue()
        {
            if (LinkedKey is IntKey)
            {
                return EvalInt();
            }
            else
            {
                return EvalString();
            }
        }

        private bool EvalString()
        {
            switch (Operator)
            {
                case "=":
                    // Plain string equality, so case and whitespace must match exactly.
                    return (LinkedKey.CurrentValue == Value);

                case "!=":
                    return (LinkedKey.CurrentValue != Value);

                default:
                    App.Log.Throw("'" + Operator + "' is not a valid operator for string types.");
                    break;
            }
            return false;
        }

        private bool EvalInt()
        {
            // Both sides are converted on every call, so the key's latest value is always used.
            int i = Util.StringToInt(LinkedKey.CurrentValue);
            int v = Util.StringToInt(Value);
            switch (Operator)
            {
                case "=":
                    return (i == v);

                case "!=":
                    return (i != v);

                case "<":
                    return (i < v);

                case ">":
                    return (i > v);

                case ">=":
                    return (i >= v);

                case "<=":
                    return (i <= v);

                default:
                    App.Log.Throw("'" + Operator + "' is not a valid operator.");
                    break;
            }
           return false;
        }

        public override string ToString()
        {
            // Rebuilds the text from the key's RegName, e.g. "Mode!=2", whatever preceded the
            // operator in the parsed string.
            return LinkedKey.RegName + Operator + Value;
        }
    }
}
