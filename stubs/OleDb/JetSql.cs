// Stand-in for the Jet OLE DB provider over SQLite: translates the Jet SQL this site sends
// into SQLite SQL. Written from the callers; string literals are never altered.
using System.Collections.Generic;
using System.Text;

namespace System.Data.OleDb
{
    internal sealed class JetSql
    {
        enum K { Space, Str, Id, Brk, Num, Param, Op, Group, Path }

        sealed class Tok
        {
            public K K; public string T; public List<Tok> Sub; public bool Open; public int N;
            public Tok(K k, string t) { K = k; T = t; }
        }

        // One statement run on the connection: its SQL, the parameter slots and [path]s it uses.
        internal sealed class Step
        {
            public string Sql; public List<int> Slots = new List<int>(); public List<int> Paths = new List<int>();
        }

        public readonly List<string> SlotNames = new List<string>();   // null for '?'
        public readonly List<string> Paths = new List<string>();
        public readonly List<Step> Steps = new List<Step>();           // the last one gives the result
        public readonly List<string> Temps = new List<string>();
        const int MaxAttached = 10;

        static readonly string[] TextFuncs = { "cstr", "jetleft", "lcase", "ucase", "trim", "ltrim", "rtrim", "lower", "upper", "substr", "replace" };

        public JetSql(string sql)
        {
            int i = 0;
            List<Tok> top = Nest(Lex(sql), ref i, false);
            Rewrite(top);
            if (Paths.Count > MaxAttached) Materialize(top);
            Step last = new Step();
            StringBuilder sb = new StringBuilder();
            Render(top, sb, last);
            last.Sql = sb.ToString();
            Steps.Add(last);
        }

        static bool IsIdChar(char c) { return char.IsLetterOrDigit(c) || c == '_'; }

        static List<Tok> Lex(string s)
        {
            List<Tok> l = new List<Tok>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int j = i + 1;
                K k;
                if (char.IsWhiteSpace(c)) { while (j < s.Length && char.IsWhiteSpace(s[j])) j++; k = K.Space; }
                else if (c == '\'' || c == '"')
                {
                    while (j < s.Length && (s[j] != c || (j + 1 < s.Length && s[j + 1] == c && ++j > 0))) j++;
                    j = Math.Min(j + 1, s.Length);
                    k = K.Str;
                    if (c == '"' && j - i >= 2 && s[j - 1] == '"')
                    {
                        // Jet reads "..." as a string literal: give SQLite the same text in single quotes.
                        string inner = s.Substring(i + 1, j - i - 2).Replace("\"\"", "\"");
                        l.Add(new Tok(k, "'" + inner.Replace("'", "''") + "'"));
                        i = j;
                        continue;
                    }
                }
                else if (c == '[') { j = s.IndexOf(']', i); j = j < 0 ? s.Length : j + 1; k = K.Brk; }
                else if (c == '?') k = K.Param;
                else if (c == '@' && j < s.Length && IsIdChar(s[j])) { while (j < s.Length && IsIdChar(s[j])) j++; k = K.Param; }
                else if (char.IsDigit(c)) { while (j < s.Length && (char.IsDigit(s[j]) || s[j] == '.')) j++; k = K.Num; }
                else if (IsIdChar(c)) { while (j < s.Length && IsIdChar(s[j])) j++; k = K.Id; }
                else if ("(),+.;".IndexOf(c) >= 0) k = K.Op;
                else { while (j < s.Length && "<>=|".IndexOf(s[j]) >= 0 && "<>=!|".IndexOf(c) >= 0) j++; k = K.Op; }
                l.Add(new Tok(k, s.Substring(i, j - i)));
                i = j;
            }
            return l;
        }

        static List<Tok> Nest(List<Tok> flat, ref int i, bool inner)
        {
            List<Tok> seq = new List<Tok>();
            while (i < flat.Count)
            {
                Tok t = flat[i++];
                if (t.T == "(")
                {
                    Tok g = new Tok(K.Group, null);
                    g.Sub = Nest(flat, ref i, true);
                    g.Open = i > flat.Count || (i == flat.Count && flat[i - 1].T != ")");
                    seq.Add(g);
                }
                else if (t.T == ")" && inner) return seq;
                else seq.Add(t);
            }
            return seq;
        }

        static bool Is(Tok t, string word) { return t != null && t.K == K.Id && string.Equals(t.T, word, StringComparison.OrdinalIgnoreCase); }

        static int Next(List<Tok> s, int i) { for (i++; i < s.Count; i++) if (s[i].K != K.Space) return i; return -1; }
        static int Prev(List<Tok> s, int i) { for (i--; i >= 0; i--) if (s[i].K != K.Space) return i; return -1; }
        static Tok At(List<Tok> s, int i) { return i >= 0 && i < s.Count ? s[i] : null; }

        void Rewrite(List<Tok> s)
        {
            for (int i = 0; i < s.Count; i++)
            {
                Tok t = s[i], nx = At(s, Next(s, i));
                if (t.K == K.Group) Rewrite(t.Sub);
                else if (Is(t, "check") && (nx == null || nx.K != K.Group)) t.T = "[check]";
                else if (Is(t, "group") && !Is(nx, "by")) t.T = "[group]";
                else if (Is(t, "left") && nx != null && nx.K == K.Group) t.T = "jetleft";
                else if (t.K == K.Param)
                {
                    string name = t.T == "?" ? null : t.T.Substring(1);
                    t.N = name == null ? -1 : SlotNames.FindIndex(n => n != null && string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
                    if (t.N < 0) { t.N = SlotNames.Count; SlotNames.Add(name); }
                }
                else if (t.K == K.Brk && nx != null && nx.T == "." && (t.T.IndexOf('/') >= 0 || t.T.IndexOf('\\') >= 0))
                {
                    string path = t.T.Substring(1, t.T.Length - 2);
                    t.K = K.Path;
                    t.N = Paths.IndexOf(path);
                    if (t.N < 0) { t.N = Paths.Count; Paths.Add(path); }
                    t.T = "jdb" + t.N;
                }
            }
            Concat(s);
            TopAndUnion(s);
        }

        // Jet '+' joins strings. It becomes '||' where an operand is text: a literal, a text
        // function (iif with a text branch too), or a chain that is already joining strings.
        void Concat(List<Tok> s)
        {
            for (int i = 0; i < s.Count; i++)
            {
                if (s[i].T != "+" || s[i].K != K.Op) continue;
                int l = Prev(s, i), r = Next(s, i);
                if (l < 0 || r < 0 || s[l].K == K.Op && s[l].T != "+") continue;
                int ls = l;
                if (s[ls].K == K.Group && Prev(s, ls) >= 0 && s[Prev(s, ls)].K == K.Id) ls = Prev(s, ls);
                while (Prev(s, ls) >= 0 && s[Prev(s, ls)].T == "." && Prev(s, Prev(s, ls)) >= 0) ls = Prev(s, Prev(s, ls));
                Tok before = At(s, Prev(s, ls));
                if (IsText(s, l, true) || IsText(s, r, false) || (before != null && before.T == "||"))
                    s[i].T = "||";
            }
        }

        bool IsText(List<Tok> s, int i, bool left)
        {
            Tok t = s[i];
            if (t.K == K.Str) return true;
            if (t.K == K.Group && left && At(s, Prev(s, i)) != null && At(s, Prev(s, i)).K == K.Id) return IsTextCall(At(s, Prev(s, i)), t.Sub);
            if (t.K == K.Group) return HasText(t.Sub, 0);
            Tok g = At(s, Next(s, i));
            return !left && t.K == K.Id && g != null && g.K == K.Group && IsTextCall(t, g.Sub);
        }

        bool IsTextCall(Tok f, List<Tok> args)
        {
            foreach (string n in TextFuncs) if (Is(f, n)) return true;
            return Is(f, "iif") && HasText(args, 1);
        }

        // True when an argument from index 'from' on (split at top-level commas) is text: it
        // starts with a literal or a text function, or it joins strings.
        bool HasText(List<Tok> s, int from)
        {
            int arg = 0;
            bool first = true;
            for (int i = 0; i < s.Count; i++)
            {
                if (s[i].K == K.Space) continue;
                if (s[i].T == "," && s[i].K == K.Op) { arg++; first = true; continue; }
                if (arg >= from && (s[i].T == "||" || first && IsText(s, i, false))) return true;
                first = false;
            }
            return false;
        }

        // Jet TOP n becomes LIMIT n; a UNION branch with its own ORDER BY or TOP is wrapped as
        // select * from (...) so that SQLite accepts it.
        void TopAndUnion(List<Tok> s)
        {
            List<List<Tok>> stmts = Split(s, t => t.T == ";" && t.K == K.Op);
            s.Clear();
            foreach (List<Tok> stmt in stmts)
            {
                List<List<Tok>> branches = Split(stmt, t => Is(t, "union"));
                for (int b = 0; b < branches.Count; b++)
                {
                    List<Tok> br = branches[b];
                    string limit = null;
                    int sel = Next(br, -1);
                    if (sel >= 0 && (Is(br[sel], "union") || br[sel].T == ";")) sel = Next(br, Is(At(br, Next(br, sel)), "all") ? Next(br, sel) : sel);
                    if (sel >= 0 && Is(br[sel], "select"))
                    {
                        int tp = Next(br, sel);
                        if (Is(At(br, tp), "distinct")) tp = Next(br, tp);
                        int n = tp >= 0 ? Next(br, tp) : -1;
                        if (Is(At(br, tp), "top") && n >= 0 && br[n].K == K.Num)
                        {
                            limit = br[n].T;
                            br.RemoveRange(tp, n + 1 - tp);
                        }
                    }
                    bool order = false;
                    for (int i = 0; i < br.Count; i++) if (Is(br[i], "order") || Is(br[i], "limit")) order = true;
                    bool last = b == branches.Count - 1;
                    int end = br.Count;
                    while (end > 0 && (br[end - 1].K == K.Space || br[end - 1].T == ";")) end--;
                    if (limit != null) br.Insert(end, new Tok(K.Id, " limit " + limit));
                    if (branches.Count > 1 && (limit != null || (order && !last)) && sel >= 0)
                    {
                        br.Insert(end + (limit != null ? 1 : 0), new Tok(K.Op, ")"));
                        br.Insert(sel, new Tok(K.Id, "select * from ("));
                    }
                    s.AddRange(br);
                }
            }
        }

        // Splits before each token that matches (the token starts the next part).
        static List<List<Tok>> Split(List<Tok> s, Predicate<Tok> at)
        {
            List<List<Tok>> parts = new List<List<Tok>> { new List<Tok>() };
            foreach (Tok t in s)
            {
                if (at(t)) parts.Add(new List<Tok>());
                parts[parts.Count - 1].Add(t);
            }
            return parts;
        }

        // More databases than SQLite can attach at once: each UNION branch that reads another
        // database runs alone into a temporary table, and the query reads that table.
        void Materialize(List<Tok> s)
        {
            foreach (Tok t in s) if (t.K == K.Group) Materialize(t.Sub);
            List<List<Tok>> branches = Split(s, t => Is(t, "union"));
            if (branches.Count < 2 || !s.Exists(t => t.K == K.Path)) return;
            string temp = "jetu" + Temps.Count;
            Temps.Add(temp);
            for (int b = 0; b < branches.Count; b++)
            {
                List<Tok> br = branches[b];
                int sel = Next(br, -1);
                if (b > 0) sel = Next(br, Is(At(br, Next(br, sel)), "all") ? Next(br, sel) : sel);
                Step st = new Step();
                StringBuilder sb = new StringBuilder(b == 0 ? "create temp table " + temp + " as " : "insert into temp." + temp + " ");
                Render(br.GetRange(sel, br.Count - sel), sb, st);
                st.Sql = sb.ToString();
                Steps.Add(st);
            }
            s.Clear();
            s.Add(new Tok(K.Id, "select * from temp." + temp));
        }

        static void Render(List<Tok> s, StringBuilder sb, Step st)
        {
            foreach (Tok t in s)
            {
                if (t.K == K.Group)
                {
                    sb.Append('(');
                    Render(t.Sub, sb, st);
                    if (!t.Open) sb.Append(')');
                    continue;
                }
                if (t.K == K.Param) { sb.Append("@p").Append(t.N); if (!st.Slots.Contains(t.N)) st.Slots.Add(t.N); continue; }
                if (t.K == K.Path && !st.Paths.Contains(t.N)) st.Paths.Add(t.N);
                sb.Append(t.T);
            }
        }
    }
}
