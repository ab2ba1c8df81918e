// Stand-in for the Team Foundation Server client: the real client sends WIQL to a TFS server, which can't
// be had here. This evaluates on the in-memory store (CollectionData.cs) the part of WIQL that the program
// and its data use:
//   SELECT [f1], [f2] FROM WorkItem(s) [WHERE [field] = 'value'|"value"|number|@param [AND ...]]
//   [ORDER BY [field] [ASC|DESC] [, ...]]
// Keywords and field names (reference or display names) are case-insensitive; values compare ignoring case.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace TeamFoundationStandIn
{
    internal static class Wiql
    {
        private static readonly Regex Token = new Regex(@"\s*(\[[^\]]*\]|'(?:[^']|'')*'|""[^""]*""|@\w+|<>|[=,]|[^\s\[\]'""=,<>@]+)\s*");

        private class Condition
        {
            public string Field;
            public string Value;
        }

        private class Order
        {
            public string Field;
            public bool Descending;
        }

        public static List<ItemData> Run(CollectionData data, string wiql, IDictionary context)
        {
            if (string.IsNullOrWhiteSpace(wiql)) throw new ArgumentException("The query is empty.");
            List<string> tokens = Tokenize(wiql);
            int pos = 0;
            Expect(tokens, ref pos, "SELECT");
            do
            {
                if (Peek(tokens, pos) == "*") pos++;
                else ReadField(data, tokens, ref pos);
            } while (Accept(tokens, ref pos, ","));
            Expect(tokens, ref pos, "FROM");
            string source = Next(tokens, ref pos);
            if (!string.Equals(source, "WorkItem", StringComparison.OrdinalIgnoreCase) && !string.Equals(source, "WorkItems", StringComparison.OrdinalIgnoreCase))
                throw Error("only FROM WorkItems can be queried, not " + source);

            List<Condition> conditions = new List<Condition>();
            if (Accept(tokens, ref pos, "WHERE"))
            {
                do
                {
                    Condition c = new Condition();
                    c.Field = ReadField(data, tokens, ref pos);
                    // Each condition must be a field, then =, then a value, joined only by AND;
                    // WIQL also has OR, parentheses and operators such as <>, <, >, IN, UNDER and
                    // CONTAINS. The tokenizer reads <>, but a condition written with it fails
                    // here.
                    Expect(tokens, ref pos, "=");
                    c.Value = ReadValue(tokens, ref pos, context);
                    conditions.Add(c);
                } while (Accept(tokens, ref pos, "AND"));
            }

            List<Order> orders = new List<Order>();
            if (Accept(tokens, ref pos, "ORDER"))
            {
                Expect(tokens, ref pos, "BY");
                do
                {
                    Order o = new Order();
                    o.Field = ReadField(data, tokens, ref pos);
                    if (Accept(tokens, ref pos, "DESC")) o.Descending = true;
                    else Accept(tokens, ref pos, "ASC");
                    orders.Add(o);
                } while (Accept(tokens, ref pos, ","));
            }
            if (pos < tokens.Count) throw Error("unexpected '" + tokens[pos] + "'");

            IEnumerable<ItemData> items = data.Items.Values.Where(item =>
                conditions.All(c => string.Equals(item.GetValue(c.Field) ?? "", c.Value, StringComparison.OrdinalIgnoreCase)));
            IOrderedEnumerable<ItemData> sorted = null;
            foreach (Order o in orders)
            {
                string field = o.Field;
                if (sorted == null)
                    sorted = o.Descending ? items.OrderByDescending(i => i.GetValue(field), ValueComparer.Instance)
                                          : items.OrderBy(i => i.GetValue(field), ValueComparer.Instance);
                else
                    sorted = o.Descending ? sorted.ThenByDescending(i => i.GetValue(field), ValueComparer.Instance)
                                          : sorted.ThenBy(i => i.GetValue(field), ValueComparer.Instance);
            }
            return (sorted ?? items).ToList();
        }

        private static List<string> Tokenize(string wiql)
        {
            List<string> tokens = new List<string>();
            int at = 0;
            while (at < wiql.Length)
            {
                Match m = Token.Match(wiql, at);
                if (!m.Success || m.Index != at)
                {
                    if (wiql.Substring(at).Trim().Length == 0) break;
                    throw Error("cannot read '" + wiql.Substring(at).Trim() + "'");
                }
                tokens.Add(m.Groups[1].Value);
                at += m.Length;
            }
            return tokens;
        }

        private static string ReadField(CollectionData data, List<string> tokens, ref int pos)
        {
            string token = Next(tokens, ref pos);
            string name = token.StartsWith("[") ? token.Substring(1, token.Length - 2).Trim() : token;
            string refName = data.ResolveField(name);
            if (refName == null) throw Error("the field '" + name + "' does not exist");
            return refName;
        }

        private static string ReadValue(List<string> tokens, ref int pos, IDictionary context)
        {
            string token = Next(tokens, ref pos);
            if (token.StartsWith("'")) return token.Substring(1, token.Length - 2).Replace("''", "'");
            if (token.StartsWith("\"")) return token.Substring(1, token.Length - 2);
            // An @ name gets a value only from the context dictionary here; WIQL's built-in macros
            // such as @Me and @Today have no value of their own and fail unless the context
            // supplies them.
            if (token.StartsWith("@"))
            {
                string name = token.Substring(1);
                if (context != null)
                    foreach (DictionaryEntry entry in context)
                        if (string.Equals(Convert.ToString(entry.Key).TrimStart('@'), name, StringComparison.OrdinalIgnoreCase))
                            return entry.Value == null ? "" : Convert.ToString(entry.Value);
                throw Error("the query uses @" + name + ", which the context does not give");
            }
            if (token == "=" || token == "," || token.StartsWith("[")) throw Error("a value is missing before '" + token + "'");
            return token;
        }

        private static string Peek(List<string> tokens, int pos)
        {
            return pos < tokens.Count ? tokens[pos] : null;
        }

        private static string Next(List<string> tokens, ref int pos)
        {
            if (pos >= tokens.Count) throw Error("the query ends too early");
            return tokens[pos++];
        }

        private static bool Accept(List<string> tokens, ref int pos, string word)
        {
            if (pos < tokens.Count && string.Equals(tokens[pos], word, StringComparison.OrdinalIgnoreCase))
            {
                pos++;
                return true;
            }
            return false;
        }

        private static void Expect(List<string> tokens, ref int pos, string word)
        {
            if (!Accept(tokens, ref pos, word))
                throw Error("expected " + word + (pos < tokens.Count ? " before '" + tokens[pos] + "'" : " at the end"));
        }

        private static Exception Error(string message)
        {
            return new InvalidOperationException("The query cannot be run: " + message + ".");
        }

        // Numbers compare as numbers, the rest as text ignoring case; no value comes first.
        private class ValueComparer : IComparer<string>
        {
            public static readonly ValueComparer Instance = new ValueComparer();

            public int Compare(string x, string y)
            {
                if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
                long a, b;
                if (long.TryParse(x, out a) && long.TryParse(y, out b)) return a.CompareTo(b);
                return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
