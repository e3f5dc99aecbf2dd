// Stand-in for the COM libraries ADODB and ADOX (only what ExeSQL calls). A Catalog opened on a
// connection finds tables and columns through OleDb and fails on a name the database lacks,
// as ADOX does; SQLite text columns already accept empty strings, so setting the Jet column
// property "Allow Zero Length" changes nothing.
using System;
using System.Data;
using System.Data.OleDb;

namespace ADODB
{
    public class Connection
    {
        public string ConnectionString;

        public void Open(string connectionString, object userId, object password, int options)
        {
            new OleDbConnection(connectionString).Open();
            ConnectionString = connectionString;
        }

        public void Close() { }
    }
}

namespace ADOX
{
    public class Catalog
    {
        public object ActiveConnection;

        public Tables Tables { get { return new Tables((ADODB.Connection)ActiveConnection); } }
    }

    public class Tables
    {
        private readonly ADODB.Connection conn;

        public Tables(ADODB.Connection conn) { this.conn = conn; }

        public Table this[string name]
        {
            get
            {
                DataSet ds = new DataSet();
                new OleDbDataAdapter("select * from [" + name + "] where 1=0", conn.ConnectionString).Fill(ds, name);
                return new Table(ds.Tables[0]);
            }
        }
    }

    public class Table
    {
        public readonly Columns Columns;

        public Table(DataTable table) { Columns = new Columns(table); }
    }

    public class Columns
    {
        private readonly DataTable table;

        public Columns(DataTable table) { this.table = table; }

        public Column this[string name]
        {
            get
            {
                if (!table.Columns.Contains(name)) throw new ArgumentException("Item cannot be found in the collection: " + name);
                return new Column();
            }
        }
    }

    public class Column
    {
        public readonly Properties Properties = new Properties();
    }

    public class Properties
    {
        public Property this[string name] { get { return new Property(); } }
    }

    public class Property
    {
        public object Value;
    }
}
