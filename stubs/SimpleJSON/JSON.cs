// Small working replacement of the SimpleJSON library: parses a JSON text into nodes. A value is
// read as its text whatever it is (the game writes numbers and booleans unquoted and parses them
// itself); strings have their escapes undone.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
    public class JObject
    {
        private readonly Dictionary<string, JObject> _members;
        private readonly string _value;

        internal JObject(Dictionary<string, JObject> members, string value)
        {
            _members = members;
            _value = value;
        }

        /// <summary>The member of that key, or null when there is none.</summary>
        public JObject this[string key]
        {
            // Read only here: SimpleJSON's indexer can also set a member, and a missing key there
            // gives a placeholder node that casts to null, as the null given here does.
            get { return _members != null && _members.TryGetValue(key, out JObject node) ? node : null; }
        }

        public static explicit operator string(JObject node)
        {
            return node == null ? null : node._value;
        }
    }

    public static class JSON
    {
        public static JObject Parse(string text)
        {
            int at = 0;
            return ParseValue(text, ref at);
        }

        private static void SkipSpace(string s, ref int at)
        {
            while (at < s.Length && char.IsWhiteSpace(s[at])) at++;
        }

        private static JObject ParseValue(string s, ref int at)
        {
            SkipSpace(s, ref at);
            if (at >= s.Length) throw new FormatException("JSON: unexpected end");
            char c = s[at];
            if (c == '{') return ParseMembers(s, ref at, '}');
            if (c == '[') return ParseMembers(s, ref at, ']');
            if (c == '"') return new JObject(null, ParseString(s, ref at));
            int start = at;
            while (at < s.Length && s[at] != ',' && s[at] != '}' && s[at] != ']' && !char.IsWhiteSpace(s[at])) at++;
            return new JObject(null, s.Substring(start, at - start));
        }

        /// <summary>An object's members by key, or an array's items by their index.</summary>
        private static JObject ParseMembers(string s, ref int at, char close)
        {
            var members = new Dictionary<string, JObject>();
            at++;
            SkipSpace(s, ref at);
            while (at < s.Length && s[at] != close)
            {
                string key = members.Count.ToString(CultureInfo.InvariantCulture);
                if (close == '}')
                {
                    SkipSpace(s, ref at);
                    key = ParseString(s, ref at);
                    SkipSpace(s, ref at);
                    Expect(s, ref at, ':');
                }
                members[key] = ParseValue(s, ref at);
                SkipSpace(s, ref at);
                if (at < s.Length && s[at] == ',') at++;
                else break;
            }
            Expect(s, ref at, close);
            return new JObject(members, null);
        }

        private static void Expect(string s, ref int at, char c)
        {
            if (at >= s.Length || s[at] != c) throw new FormatException("JSON: '" + c + "' expected at " + at);
            at++;
        }

        private static string ParseString(string s, ref int at)
        {
            Expect(s, ref at, '"');
            var sb = new StringBuilder();
            while (at < s.Length && s[at] != '"')
            {
                char c = s[at++];
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                char e = s[at++];
                switch (e)
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u':
                        sb.Append((char)int.Parse(s.Substring(at, 4), NumberStyles.HexNumber));
                        at += 4;
                        break;
                    default: sb.Append(e); break;
                }
            }
            Expect(s, ref at, '"');
            return sb.ToString();
        }
    }
}
