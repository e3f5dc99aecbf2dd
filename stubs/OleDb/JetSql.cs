// Stand-in for the Jet OLE DB provider over SQLite: translates the Jet SQL this site sends
// into SQLite SQL. Written from the callers; string literals are never altered.
using System.Collections.Generic;
using System.Text;

namespace System.Data.OleDb
{
    internal sealed class JetSql
    {
        enum TokenKind { Space, Literal, Name, Bracketed, Number, Parameter, Operator, Group, Path }

        sealed class Token
        {
            public TokenKind Kind;
            public string Text;
            // A group's tokens between its parentheses.
            public List<Token> Children;
            // A group whose closing parenthesis is missing.
            public bool Unclosed;
            // A parameter's slot, or a path's database.
            public int Index;

            public Token(TokenKind kind, string text)
            {
                Kind = kind;
                Text = text;
            }
        }

        // One statement run on the connection: its SQL, the parameter slots and [path]s it uses.
        internal sealed class Step
        {
            public string Sql;
            public List<int> Slots = new List<int>();
            public List<int> Paths = new List<int>();
        }

        public readonly List<string> SlotNames = new List<string>();   // null for '?'
        public readonly List<string> Paths = new List<string>();
        public readonly List<Step> Steps = new List<Step>();           // the last one gives the result
        public readonly List<string> Temps = new List<string>();
        const int MaxAttached = 10;

        static readonly string[] TextFunctions = { "cstr", "jetleft", "lcase", "trim", "rtrim" };

        public JetSql(string sql)
        {
            int position = 0;
            List<Token> tokens = Nest(Lex(sql), ref position, false);
            Rewrite(tokens);
            if (Paths.Count > MaxAttached)
            {
                Materialize(tokens);
            }
            Step last = new Step();
            StringBuilder sb = new StringBuilder();
            Render(tokens, sb, last);
            last.Sql = sb.ToString();
            Steps.Add(last);
        }

        static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }

        static List<Token> Lex(string sql)
        {
            List<Token> tokens = new List<Token>();
            int start = 0;
            while (start < sql.Length)
            {
                char c = sql[start];
                int end = start + 1;
                TokenKind kind;
                if (char.IsWhiteSpace(c))
                {
                    while (end < sql.Length && char.IsWhiteSpace(sql[end]))
                    {
                        end++;
                    }
                    kind = TokenKind.Space;
                }
                else if (c == '\'' || c == '"')
                {
                    while (end < sql.Length)
                    {
                        if (sql[end] == c)
                        {
                            // A doubled quote stands for one quote inside the literal.
                            if (end + 1 < sql.Length && sql[end + 1] == c)
                            {
                                end++;
                            }
                            else
                            {
                                break;
                            }
                        }
                        end++;
                    }
                    end = Math.Min(end + 1, sql.Length);
                    kind = TokenKind.Literal;
                    if (c == '"' && end - start >= 2 && sql[end - 1] == '"')
                    {
                        // Jet reads "..." as a string literal: give SQLite the same text in single quotes.
                        string inner = sql.Substring(start + 1, end - start - 2).Replace("\"\"", "\"");
                        tokens.Add(new Token(kind, "'" + inner.Replace("'", "''") + "'"));
                        start = end;
                        continue;
                    }
                }
                else if (c == '[')
                {
                    end = sql.IndexOf(']', start);
                    end = end < 0 ? sql.Length : end + 1;
                    kind = TokenKind.Bracketed;
                }
                else if (c == '?')
                {
                    kind = TokenKind.Parameter;
                }
                else if (c == '@' && end < sql.Length && IsNameChar(sql[end]))
                {
                    while (end < sql.Length && IsNameChar(sql[end]))
                    {
                        end++;
                    }
                    kind = TokenKind.Parameter;
                }
                else if (char.IsDigit(c))
                {
                    while (end < sql.Length && (char.IsDigit(sql[end]) || sql[end] == '.'))
                    {
                        end++;
                    }
                    kind = TokenKind.Number;
                }
                else if (IsNameChar(c))
                {
                    while (end < sql.Length && IsNameChar(sql[end]))
                    {
                        end++;
                    }
                    kind = TokenKind.Name;
                }
                else if ("(),+.;".IndexOf(c) >= 0)
                {
                    kind = TokenKind.Operator;
                }
                else
                {
                    // Comparison operators and || take the operator characters that follow.
                    while (end < sql.Length && "<>=|".IndexOf(sql[end]) >= 0 && "<>=!|".IndexOf(c) >= 0)
                    {
                        end++;
                    }
                    // A Jet date literal in #...# is not recognized here: each '#' becomes a
                    // one-character operator and reaches SQLite as written.
                    kind = TokenKind.Operator;
                }
                tokens.Add(new Token(kind, sql.Substring(start, end - start)));
                start = end;
            }
            return tokens;
        }

        static List<Token> Nest(List<Token> flat, ref int position, bool inner)
        {
            List<Token> sequence = new List<Token>();
            while (position < flat.Count)
            {
                Token token = flat[position++];
                if (token.Text == "(")
                {
                    Token group = new Token(TokenKind.Group, null);
                    group.Children = Nest(flat, ref position, true);
                    group.Unclosed = position > flat.Count || (position == flat.Count && flat[position - 1].Text != ")");
                    sequence.Add(group);
                }
                else if (token.Text == ")" && inner)
                {
                    return sequence;
                }
                else
                {
                    sequence.Add(token);
                }
            }
            return sequence;
        }

        static bool Is(Token token, string word)
        {
            return token != null && token.Kind == TokenKind.Name && string.Equals(token.Text, word, StringComparison.OrdinalIgnoreCase);
        }

        static int Next(List<Token> tokens, int index)
        {
            for (index++; index < tokens.Count; index++)
            {
                if (tokens[index].Kind != TokenKind.Space) return index;
            }
            return -1;
        }

        static int Previous(List<Token> tokens, int index)
        {
            for (index--; index >= 0; index--)
            {
                if (tokens[index].Kind != TokenKind.Space) return index;
            }
            return -1;
        }

        static Token At(List<Token> tokens, int index)
        {
            return index >= 0 && index < tokens.Count ? tokens[index] : null;
        }

        /// <summary>
        /// Comparison operators pass through as written: Jet compares text without regard to case,
        /// while SQLite's '=' under its default BINARY collation tells case apart.
        /// </summary>
        void Rewrite(List<Token> tokens)
        {
            for (int i = 0; i < tokens.Count; i++)
            {
                Token token = tokens[i];
                Token next = At(tokens, Next(tokens, i));
                if (token.Kind == TokenKind.Group)
                {
                    Rewrite(token.Children);
                }
                else if (Is(token, "check") && (next == null || next.Kind != TokenKind.Group))
                {
                    token.Text = "[check]";
                }
                else if (Is(token, "group") && !Is(next, "by"))
                {
                    token.Text = "[group]";
                }
                else if (Is(token, "left") && next != null && next.Kind == TokenKind.Group)
                {
                    token.Text = "jetleft";
                }
                else if (token.Kind == TokenKind.Parameter)
                {
                    string name = token.Text == "?" ? null : token.Text.Substring(1);
                    token.Index = name == null ? -1 : SlotNames.FindIndex(n => n != null && string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
                    if (token.Index < 0)
                    {
                        token.Index = SlotNames.Count;
                        SlotNames.Add(name);
                    }
                }
                else if (token.Kind == TokenKind.Bracketed && next != null && next.Text == "." && (token.Text.IndexOf('/') >= 0 || token.Text.IndexOf('\\') >= 0))
                {
                    string path = token.Text.Substring(1, token.Text.Length - 2);
                    token.Kind = TokenKind.Path;
                    token.Index = Paths.IndexOf(path);
                    if (token.Index < 0)
                    {
                        token.Index = Paths.Count;
                        Paths.Add(path);
                    }
                    token.Text = "jdb" + token.Index;
                }
            }
            Concat(tokens);
            TopAndUnion(tokens);
        }

        // Jet '+' joins strings. It becomes '||' where an operand is text: a literal, a text
        // function (iif with a text branch too), or a chain that is already joining strings.
        void Concat(List<Token> tokens)
        {
            // Jet also joins strings with '&'. That operator is left as it is, and SQLite reads
            // '&' as bitwise AND.
            for (int i = 0; i < tokens.Count; i++)
            {
                if (tokens[i].Text != "+" || tokens[i].Kind != TokenKind.Operator) continue;
                int left = Previous(tokens, i);
                int right = Next(tokens, i);
                if (left < 0 || right < 0 || tokens[left].Kind == TokenKind.Operator && tokens[left].Text != "+") continue;
                // The start of the left operand: a call's name before its group, a table before its column.
                int operand = left;
                if (tokens[operand].Kind == TokenKind.Group && Previous(tokens, operand) >= 0 && tokens[Previous(tokens, operand)].Kind == TokenKind.Name)
                {
                    operand = Previous(tokens, operand);
                }
                while (Previous(tokens, operand) >= 0 && tokens[Previous(tokens, operand)].Text == "." && Previous(tokens, Previous(tokens, operand)) >= 0)
                {
                    operand = Previous(tokens, Previous(tokens, operand));
                }
                Token before = At(tokens, Previous(tokens, operand));
                if (IsText(tokens, left, true) || IsText(tokens, right, false) || (before != null && before.Text == "||"))
                {
                    tokens[i].Text = "||";
                }
            }
        }

        bool IsText(List<Token> tokens, int index, bool left)
        {
            Token token = tokens[index];
            Token previous = At(tokens, Previous(tokens, index));
            if (token.Kind == TokenKind.Literal) return true;
            if (token.Kind == TokenKind.Group && left && previous != null && previous.Kind == TokenKind.Name) return IsTextCall(previous, token.Children);
            if (token.Kind == TokenKind.Group) return HasText(token.Children, 0);
            Token group = At(tokens, Next(tokens, index));
            return !left && token.Kind == TokenKind.Name && group != null && group.Kind == TokenKind.Group && IsTextCall(token, group.Children);
        }

        bool IsTextCall(Token function, List<Token> arguments)
        {
            foreach (string name in TextFunctions)
            {
                if (Is(function, name)) return true;
            }
            return Is(function, "iif") && HasText(arguments, 1);
        }

        // True when an argument from index 'from' on (split at top-level commas) is text: it
        // starts with a literal or a text function, or it joins strings.
        bool HasText(List<Token> tokens, int from)
        {
            int argument = 0;
            bool first = true;
            for (int i = 0; i < tokens.Count; i++)
            {
                if (tokens[i].Kind == TokenKind.Space) continue;
                if (tokens[i].Text == "," && tokens[i].Kind == TokenKind.Operator)
                {
                    argument++;
                    first = true;
                    continue;
                }
                if (argument >= from && (tokens[i].Text == "||" || first && IsText(tokens, i, false))) return true;
                first = false;
            }
            return false;
        }

        // Jet TOP n becomes LIMIT n; a UNION branch with its own ORDER BY or TOP is wrapped as
        // select * from (...) so that SQLite accepts it.
        void TopAndUnion(List<Token> tokens)
        {
            List<List<Token>> statements = Split(tokens, t => t.Text == ";" && t.Kind == TokenKind.Operator);
            tokens.Clear();
            foreach (List<Token> statement in statements)
            {
                List<List<Token>> branches = Split(statement, t => Is(t, "union"));
                for (int b = 0; b < branches.Count; b++)
                {
                    List<Token> branch = branches[b];
                    string limit = null;
                    int select = Next(branch, -1);
                    if (select >= 0 && (Is(branch[select], "union") || branch[select].Text == ";"))
                    {
                        select = Next(branch, Is(At(branch, Next(branch, select)), "all") ? Next(branch, select) : select);
                    }
                    if (select >= 0 && Is(branch[select], "select"))
                    {
                        int top = Next(branch, select);
                        if (Is(At(branch, top), "distinct"))
                        {
                            top = Next(branch, top);
                        }
                        int count = top >= 0 ? Next(branch, top) : -1;
                        // Jet's TOP n also returns rows tied with the last one under the ORDER BY,
                        // and it accepts TOP n PERCENT. The LIMIT built below stops at exactly n
                        // rows and has no percent form.
                        if (Is(At(branch, top), "top") && count >= 0 && branch[count].Kind == TokenKind.Number)
                        {
                            limit = branch[count].Text;
                            branch.RemoveRange(top, count + 1 - top);
                        }
                    }
                    bool ordered = false;
                    foreach (Token token in branch)
                    {
                        if (Is(token, "order") || Is(token, "limit")) ordered = true;
                    }
                    bool last = b == branches.Count - 1;
                    int end = branch.Count;
                    while (end > 0 && (branch[end - 1].Kind == TokenKind.Space || branch[end - 1].Text == ";"))
                    {
                        end--;
                    }
                    if (limit != null)
                    {
                        branch.Insert(end, new Token(TokenKind.Name, " limit " + limit));
                    }
                    if (branches.Count > 1 && (limit != null || (ordered && !last)) && select >= 0)
                    {
                        branch.Insert(end + (limit != null ? 1 : 0), new Token(TokenKind.Operator, ")"));
                        branch.Insert(select, new Token(TokenKind.Name, "select * from ("));
                    }
                    tokens.AddRange(branch);
                }
            }
        }

        // Splits before each token that matches (the token starts the next part).
        static List<List<Token>> Split(List<Token> tokens, Predicate<Token> at)
        {
            List<List<Token>> parts = new List<List<Token>> { new List<Token>() };
            foreach (Token token in tokens)
            {
                if (at(token))
                {
                    parts.Add(new List<Token>());
                }
                parts[parts.Count - 1].Add(token);
            }
            return parts;
        }

        // More databases than SQLite can attach at once: each UNION branch that reads another
        // database runs alone into a temporary table, and the query reads that table.
        void Materialize(List<Token> tokens)
        {
            foreach (Token token in tokens)
            {
                if (token.Kind == TokenKind.Group) Materialize(token.Children);
            }
            List<List<Token>> branches = Split(tokens, t => Is(t, "union"));
            if (branches.Count < 2 || !tokens.Exists(t => t.Kind == TokenKind.Path)) return;
            string temp = "jetu" + Temps.Count;
            Temps.Add(temp);
            for (int b = 0; b < branches.Count; b++)
            {
                List<Token> branch = branches[b];
                int select = Next(branch, -1);
                if (b > 0)
                {
                    select = Next(branch, Is(At(branch, Next(branch, select)), "all") ? Next(branch, select) : select);
                }
                Step step = new Step();
                StringBuilder sb = new StringBuilder(b == 0 ? "create temp table " + temp + " as " : "insert into temp." + temp + " ");
                Render(branch.GetRange(select, branch.Count - select), sb, step);
                step.Sql = sb.ToString();
                Steps.Add(step);
            }
            tokens.Clear();
            tokens.Add(new Token(TokenKind.Name, "select * from temp." + temp));
        }

        static void Render(List<Token> tokens, StringBuilder sb, Step step)
        {
            foreach (Token token in tokens)
            {
                if (token.Kind == TokenKind.Group)
                {
                    sb.Append('(');
                    Render(token.Children, sb, step);
                    if (!token.Unclosed) sb.Append(')');
                    continue;
                }
                if (token.Kind == TokenKind.Parameter)
                {
                    sb.Append("@p").Append(token.Index);
                    if (!step.Slots.Contains(token.Index)) step.Slots.Add(token.Index);
                    continue;
                }
                if (token.Kind == TokenKind.Path && !step.Paths.Contains(token.Index))
                {
                    step.Paths.Add(token.Index);
                }
                sb.Append(token.Text);
            }
        }
    }
}
