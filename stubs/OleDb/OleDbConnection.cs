// Stand-in for the Jet OLE DB provider over SQLite: OleDbConnection. "Data Source=<file>" in the
// connection string names an SQLite file; with "Extended Properties=Excel ..." it names a
// workbook that OleDbDataAdapter reads through ExcelDataReader.
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        static OleDbConnection() { JetFunction.RegisterAll(); }

        internal SqliteConnection Sqlite;

        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public string ConnectionString { get; set; }

        internal string DataSource { get { return Property("Data Source"); } }

        internal bool IsExcel
        {
            get { string e = Property("Extended Properties"); return e != null && e.IndexOf("Excel", StringComparison.OrdinalIgnoreCase) >= 0; }
        }

        internal bool IsOpen { get { return Sqlite != null || excelOpen; } }
        bool excelOpen;

        // A value of the connection string, which may be in double quotes.
        string Property(string key)
        {
            string s = ConnectionString ?? "";
            int i = 0;
            while (i < s.Length)
            {
                int eq = s.IndexOf('=', i);
                if (eq < 0) break;
                string k = s.Substring(i, eq - i).Trim();
                int end;
                string v;
                int q = eq + 1;
                while (q < s.Length && s[q] == ' ') q++;
                // Only double quotes quote a value here; the OleDb connection-string parser also
                // accepts single quotes.
                if (q < s.Length && s[q] == '"')
                {
                    end = s.IndexOf('"', q + 1);
                    if (end < 0) end = s.Length;
                    v = s.Substring(q + 1, end - q - 1);
                    end = s.IndexOf(';', end);
                }
                else
                {
                    end = s.IndexOf(';', eq);
                    v = s.Substring(eq + 1, (end < 0 ? s.Length : end) - eq - 1).Trim();
                }
                if (string.Equals(k, key, StringComparison.OrdinalIgnoreCase)) return v;
                if (end < 0) break;
                i = end + 1;
            }
            return null;
        }

        public void Open()
        {
            if (IsOpen) throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            string file = DataSource;
            // A missing file gives FileNotFoundException here; System.Data.OleDb reports it as an
            // OleDbException.
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                throw new FileNotFoundException("Could not find file '" + file + "'.", file);
            if (IsExcel) { excelOpen = true; return; }
            SqliteConnection c = new SqliteConnection("Data Source=" + file);
            c.Open();
            Sqlite = c;
        }

        public void Close()
        {
            excelOpen = false;
            if (Sqlite == null) return;
            Sqlite.Dispose();
            Sqlite = null;
        }

        public void Dispose() { Close(); }
    }
}
