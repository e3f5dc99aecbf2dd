// Stand-in for the Jet OLE DB provider over SQLite: OleDbDataAdapter (Fill only). Fill opens and
// closes a closed connection itself. On an Excel connection, "select * from [Sheet$]" reads that
// sheet of the workbook through ExcelDataReader, the first row giving the column names.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : IDisposable
    {
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
        public OleDbDataAdapter(string sql, OleDbConnection connection) : this(new OleDbCommand(sql, connection)) { }
        public OleDbDataAdapter(string sql, string connectionString) : this(sql, new OleDbConnection(connectionString)) { }

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet) { return Fill(dataSet, "Table"); }

        public int Fill(DataSet dataSet, string srcTable)
        {
            OleDbConnection conn = SelectCommand.Connection;
            bool open = conn.IsOpen;
            if (!open) conn.Open();
            try
            {
                DataTable table = dataSet.Tables.Contains(srcTable) ? dataSet.Tables[srcTable] : dataSet.Tables.Add(srcTable);
                return conn.IsExcel ? FillExcel(conn.DataSource, SelectCommand.CommandText, table) : SelectCommand.Fill(table);
            }
            finally
            {
                if (!open) conn.Close();
            }
        }

        static int FillExcel(string file, string sql, DataTable table)
        {
            // Only the sheet name is read from the SQL: a column list, WHERE or ORDER BY in it is
            // ignored, where the Jet Excel driver would apply them.
            Match m = Regex.Match(sql, @"from\s+\[?([^\]\$]+)\$\]?", RegexOptions.IgnoreCase);
            string sheet = m.Groups[1].Value;
            using (FileStream fs = File.OpenRead(file))
            using (IExcelDataReader r = ExcelReaderFactory.CreateReader(fs))
            {
                do
                {
                    if (!string.Equals(r.Name, sheet, StringComparison.OrdinalIgnoreCase)) continue;
                    string[] names = null;
                    List<object[]> rows = new List<object[]>();
                    while (r.Read())
                    {
                        object[] row = new object[r.FieldCount];
                        bool empty = true;
                        for (int i = 0; i < row.Length; i++)
                        {
                            row[i] = r.GetValue(i) ?? DBNull.Value;
                            empty &= row[i] is DBNull || row[i].ToString().Trim() == "";
                        }
                        if (names == null)
                        {
                            names = new string[row.Length];
                            for (int i = 0; i < row.Length; i++) names[i] = row[i] is DBNull ? "F" + (i + 1) : row[i].ToString();
                        }
                        else if (!empty) rows.Add(row);
                    }
                    if (names == null) names = new string[0];
                    Type[] types = new Type[names.Length];
                    for (int i = 0; i < types.Length; i++) types[i] = typeof(string);
                    return OleDbCommand.Load(table, names, types, rows);
                } while (r.NextResult());
            }
            // A sheet that is not found gives InvalidOperationException here; the Jet driver
            // reports it as an OleDbException.
            throw new InvalidOperationException("The Microsoft Jet database engine could not find the object '" + sheet + "$'.");
        }

        public void Dispose() { }
    }
}
