// Stand-in for the Jet OLE DB provider over SQLite: OleDbCommand. Runs the Jet SQL, translated
// by JetSql, on the connection's SQLite file, with other databases named as [path].table
// attached for the statement. Results come back with Jet's types: whole numbers that fit as
// Int32, columns declared datetime as DateTime.
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : IDisposable
    {
        readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand() { }
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get { return parameters; } }

        public int ExecuteNonQuery() { return (int)Run(c => c.ExecuteNonQuery()); }

        public object ExecuteScalar()
        {
            return Run(c =>
            {
                using (SqliteDataReader r = c.ExecuteReader())
                    return r.Read() ? Jet(Value(r, 0)) : null;
            });
        }

        internal int Fill(DataTable table)
        {
            return (int)Run(c =>
            {
                using (SqliteDataReader r = c.ExecuteReader())
                {
                    List<object[]> rows = new List<object[]>();
                    while (r.Read())
                    {
                        object[] row = new object[r.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = Value(r, i);
                        rows.Add(row);
                    }
                    string[] names = new string[r.FieldCount];
                    Type[] types = new Type[r.FieldCount];
                    for (int i = 0; i < names.Length; i++) { names[i] = r.GetName(i); types[i] = r.GetFieldType(i); }
                    return Load(table, names, types, rows);
                }
            });
        }

        // Adds the rows to the table, each column typed by its values as Jet would type it.
        internal static int Load(DataTable table, string[] names, Type[] types, List<object[]> rows)
        {
            int[] map = new int[names.Length];
            HashSet<string> used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < names.Length; i++)
            {
                string name = names[i];
                for (int n = 1; !used.Add(name); n++) name = names[i] + n;
                if (!table.Columns.Contains(name)) table.Columns.Add(name, ColumnType(rows, i, types[i]));
                map[i] = table.Columns.IndexOf(name);
            }
            foreach (object[] row in rows)
            {
                DataRow dr = table.NewRow();
                for (int i = 0; i < row.Length; i++)
                {
                    Type t = table.Columns[map[i]].DataType;
                    dr[map[i]] = row[i] is DBNull || row[i].GetType() == t ? row[i] : t == typeof(string) ? Convert.ToString(row[i]) : Convert.ChangeType(row[i], t);
                }
                table.Rows.Add(dr);
            }
            return rows.Count;
        }

        /// <summary>
        /// Types a column from the values that came back, and uses the declared type only when
        /// every value is null; System.Data.OleDb instead takes each column's type from the
        /// provider's schema, whatever the rows hold.
        /// </summary>
        static Type ColumnType(List<object[]> rows, int i, Type declared)
        {
            Type one = null;
            bool whole = true, fits = true, number = true, same = true;
            foreach (object[] row in rows)
            {
                object v = row[i];
                if (v is DBNull) continue;
                if (one == null) one = v.GetType(); else if (one != v.GetType()) same = false;
                if (v is long || v is int || v is short) fits &= v is long ? (long)v >= int.MinValue && (long)v <= int.MaxValue : true;
                else if (v is double || v is decimal || v is float) whole = false;
                else { whole = false; number = false; }
            }
            if (one == null) return declared == typeof(long) ? typeof(int) : declared == typeof(object) ? typeof(string) : declared;
            if (whole) return fits ? typeof(int) : typeof(long);
            if (same) return one;
            return number ? typeof(double) : typeof(string);
        }

        static object Value(SqliteDataReader r, int i)
        {
            try { return r.GetValue(i); }
            catch (FormatException)
            {
                // Text in a datetime column that is not in ISO form: read it as Jet would, else null.
                DateTime d;
                try { if (DateTime.TryParse(r.GetString(i), out d)) return d; }
                catch (InvalidCastException) { }
                return DBNull.Value;
            }
        }

        static object Jet(object v)
        {
            return v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue ? (int)(long)v : v;
        }

        // Runs the translated steps on the open (or, for a fill, opened here) connection.
        object Run(Func<SqliteCommand, object> last)
        {
            OleDbConnection conn = Connection;
            // A null Connection and a closed one give the same message, which names ExecuteReader
            // whatever the call; System.Data.OleDb names the calling method and, for a null
            // Connection, says the Connection property has not been initialized.
            if (conn == null || conn.Sqlite == null)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
            JetSql jet = new JetSql(CommandText ?? "");
            SqliteConnection sc = conn.Sqlite;
            try
            {
                object result = null;
                for (int s = 0; s < jet.Steps.Count; s++)
                {
                    JetSql.Step step = jet.Steps[s];
                    List<int> attached = new List<int>();
                    try
                    {
                        foreach (int p in step.Paths)
                        {
                            if (!File.Exists(jet.Paths[p])) throw new FileNotFoundException("Could not find file '" + jet.Paths[p] + "'.", jet.Paths[p]);
                            Exec(sc, "attach database @f as jdb" + p, jet.Paths[p]);
                            attached.Add(p);
                        }
                        using (SqliteCommand c = sc.CreateCommand())
                        {
                            c.CommandText = step.Sql;
                            foreach (int slot in step.Slots)
                                c.Parameters.AddWithValue("@p" + slot, parameters.ForSlot(slot, jet.SlotNames[slot]).ToSqlite());
                            result = s == jet.Steps.Count - 1 ? last(c) : c.ExecuteNonQuery();
                        }
                    }
                    finally
                    {
                        foreach (int p in attached) Exec(sc, "detach database jdb" + p, null);
                    }
                }
                return result;
            }
            finally
            {
                foreach (string t in jet.Temps) Exec(sc, "drop table if exists temp." + t, null);
            }
        }

        static void Exec(SqliteConnection sc, string sql, string file)
        {
            using (SqliteCommand c = sc.CreateCommand())
            {
                c.CommandText = sql;
                if (file != null) c.Parameters.AddWithValue("@f", file);
                c.ExecuteNonQuery();
            }
        }

        public void Dispose() { }
    }
}
