/*
 * Runs Jet-style SQL through the OleDb classes reached by the site extern alias, against databases
 * made in a temp folder. Each test gets a new main database holding table T with three rows.
 * Query, Scalar and Exec send the SQL, and the asserts check how each construct is rewritten and
 * which types come back. The constructor builds main before any test body runs, and Dispose
 * deletes the whole folder with every database in it.
 */
extern alias site;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Xunit;
using OleDbCommand = site::System.Data.OleDb.OleDbCommand;
using OleDbConnection = site::System.Data.OleDb.OleDbConnection;
using OleDbDataAdapter = site::System.Data.OleDb.OleDbDataAdapter;
using OleDbParameter = site::System.Data.OleDb.OleDbParameter;
using OleDbType = site::System.Data.OleDb.OleDbType;

// The Jet-to-SQLite rules of stubs/OleDb, on SQLite files made here.
public class OleDbTests : IDisposable
{
    /// <summary>
    /// A new Guid per instance keeps each test's files apart, since xUnit builds a new instance for
    /// every test.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "oledb" + Guid.NewGuid().ToString("N"));
    readonly string main;

    /// <summary>
    /// Autoincrement gives ids 1 to 3 in insert order, and n equals id in each row. Only Alpha (id
    /// 1) has an addtime, and ids 1 and 3 are the approved rows; later asserts rely on these
    /// values.
    /// </summary>
    public OleDbTests()
    {
        main = NewDb("main", "create table T(id integer primary key autoincrement, name varchar(50), [check] varchar(20), [group] varchar(20), n int, score double, addtime datetime);"
            + "insert into T(name,[check],[group],n,score,addtime) values('Alpha','已审核','g1',1,1.5,'2024-05-01 08:30:00'),('beta','未审核','g2',2,2,null),('Gamma','已审核','g3',3,3,null)");
    }

    public void Dispose() { Directory.Delete(dir, true); }

    /// <summary>
    /// Writes a zero-length file first, which SQLite opens as a blank database, then runs sql on it
    /// and returns the path to pass to Conn.
    /// </summary>
    string NewDb(string name, string sql)
    {
        Directory.CreateDirectory(dir);
        string file = Path.Combine(dir, name + ".asax");
        File.WriteAllBytes(file, new byte[0]);
        Exec(file, sql);
        return file;
    }

    static string Conn(string file) { return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file; }

    /// <summary>
    /// Returns the affected-row count; the using block closes the connection even when the command
    /// throws.
    /// </summary>
    static int Exec(string file, string sql, params OleDbParameter[] ps)
    {
        using (OleDbConnection c = new OleDbConnection(Conn(file)))
        {
            c.Open();
            OleDbCommand cmd = new OleDbCommand(sql, c);
            cmd.Parameters.AddRange(ps);
            return cmd.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Fill opens and closes the adapter's closed connection by itself, so no Open call is needed.
    /// The result table is named t.
    /// </summary>
    DataTable Query(string sql, params OleDbParameter[] ps)
    {
        OleDbDataAdapter da = new OleDbDataAdapter(sql, new OleDbConnection(Conn(main)));
        da.SelectCommand.Parameters.AddRange(ps);
        DataSet ds = new DataSet();
        da.Fill(ds, "t");
        return ds.Tables["t"];
    }

    /// <summary>
    /// Returns the first column of the first row, typed as the provider maps it; for example
    /// count(*) comes back as int.
    /// </summary>
    object Scalar(string sql)
    {
        using (OleDbConnection c = new OleDbConnection(Conn(main)))
        {
            c.Open();
            return new OleDbCommand(sql, c).ExecuteScalar();
        }
    }

    /// <summary>
    /// The declared OleDbType decides how Value is converted when bound, so a string can be passed
    /// for a number or a date.
    /// </summary>
    static OleDbParameter P(string name, OleDbType type, object value) { return new OleDbParameter(name, type) { Value = value }; }

    [Fact]
    public void TopBecomesLimitAlsoInsideSubqueries()
    {
        Assert.Equal(2, Query("select top 2 * from T order by id desc").Rows.Count);
        // The row count can be concatenated into top: top 1 over id desc gives id 3, boxed as int.
        Assert.Equal(3, Query("select top " + 1 + " id from T order by id desc").Rows[0]["id"]);
        // The subquery's top 1 also becomes a limit: the smallest n above 1 is n=2, so id 2, beta.
        Assert.Equal("beta", Scalar("select name from T where id=(select top 1 id from T where n>1 order by n)"));
    }

    [Fact]
    public void PlusJoinsTextButAddsNumbers()
    {
        // Plus joins when either side is text (cstr, a literal or name) and adds when both sides
        // are numbers. For id 1, n+5 is 1+5=6 and score+score is 1.5+1.5=3.0.
        DataRow r = Query("select name+'>'+cstr(n) as a, '00'+cstr(id) as b, left(name,3)+'...('+cstr(score)+')' as c,"
            + " iif(name is null,'',name)+'!' as d, cstr(year(now())+1)+'年'+name as e, n+5 as f, score+score as g"
            + " from T where id=1").Rows[0];
        Assert.Equal("Alpha>1", r["a"]);
        Assert.Equal("001", r["b"]);
        Assert.Equal("Alp...(1.5)", r["c"]);
        Assert.Equal("Alpha!", r["d"]);
        Assert.Equal((DateTime.Now.Year + 1) + "年Alpha", r["e"]);
        Assert.Equal(6, r["f"]);
        Assert.Equal(3.0, r["g"]);
        // max(id) is 3, so the expression gives 4; on an empty table, iif would give 0 and the
        // result would be 1.
        Assert.Equal(4, Scalar("select iif(max(id) is null,0,max(id))+1 from T"));
        // Plus in an update's set clause stays numeric as well, so n goes from 1 to 6.
        Exec(main, "update T set n=n+5 where id=1");
        Assert.Equal(6, Scalar("select n from T where id=1"));
    }

    [Fact]
    public void JetFunctionsRunOnSqlite()
    {
        // For beta (id 2): instr finds et at 2; the four-argument InStr with a start and a compare
        // mode finds eta at 2; cint('12') is 12. '00'+cstr(2) is 002, found at 5 in the
        // double-quoted text, which must act as a literal here.
        DataRow r = Query("select instr(name,'et') as i2, InStr(1,LCase(name),LCase('ETA'),0) as i4, cint('12') as ci,"
            + " now() as nw, date() as dt, instr(\"001,002,003\", '00'+cstr(id)) as dq from T where id=2").Rows[0];
        Assert.Equal(2, r["i2"]);
        Assert.Equal(2, r["i4"]);
        Assert.Equal(12, r["ci"]);
        Assert.Equal(5, r["dq"]);
        // date() comes back as yyyy-MM-dd text, and now() as yyyy-MM-dd HH:mm:ss text, both in
        // local time.
        Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), r["dt"]);
        Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), ((string)r["nw"]).Substring(0, 10));
        Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$", (string)r["nw"]);
        // Rnd seeded from id and time() must vary between queries, so twenty orderings of the
        // three ids must not all be the same.
        HashSet<string> orders = new HashSet<string>();
        for (int i = 0; i < 20; i++)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in Query("select id from T order by Rnd(-1*id*time())").Rows) sb.Append(row["id"]);
            orders.Add(sb.ToString());
        }
        Assert.True(orders.Count > 1);
    }

    [Fact]
    public void BareCheckAndGroupAreNamesButLiteralsStayAsTheyAre()
    {
        // Bare check and group are read as column names, with or without the alias. The same
        // words, and top and + inside quotes, stay untouched. Two rows are approved (ids 1 and 3),
        // and group desc puts g3 first.
        DataTable t = Query("select a.check, a.group, 'a+b check group top 1 \"q\"' as s, \"it's\" as q from T a"
            + " where check='已审核' and a.check like '%审%' order by a.group desc");
        Assert.Equal(2, t.Rows.Count);
        Assert.Equal("g3", t.Rows[0]["group"]);
        Assert.Equal("a+b check group top 1 \"q\"", t.Rows[0]["s"]);
        Assert.Equal("it's", t.Rows[0]["q"]);
    }

    [Fact]
    public void ParametersBindByPositionOrByFirstAppearanceOfTheirName()
    {
        // ? placeholders bind in the order the parameters were added: n>2 together with approved
        // matches only Gamma.
        Assert.Equal("Gamma", Query("select name from T where n>? and [check]=?",
            new OleDbParameter("?", 2), new OleDbParameter("?", "已审核")).Rows[0]["name"]);
        // @name appears twice but is added once, and both uses take its value. The string "3" for
        // @id is converted by its Integer type, so rows 2 and 3 become beta and two beta rows
        // result.
        Exec(main, "update T set name=@name where name=@name or id=@id",
            P("@name", OleDbType.VarChar, "beta"), P("@id", OleDbType.Integer, "3"));
        Assert.Equal(2, Query("select name from T where name='beta'").Rows.Count);
        // A named placeholder with no matching parameter makes the command throw
        // InvalidOperationException instead of running.
        Assert.Throws<InvalidOperationException>(() => Query("select * from T where n=@n and id=@id", P("@n", OleDbType.Integer, 1)));
    }

    [Fact]
    public void ValuesTakeTheirDeclaredTypeAndComeBackAsJetTypes()
    {
        // Each value is stored as its declared type: the number 7 as text, "12" as integer, "2.5"
        // as real, and the date string as a date.
        Exec(main, "insert into T(name,n,score,addtime) values(@name,@n,@score,@addtime)",
            P("@name", OleDbType.VarChar, 7), P("@n", OleDbType.Integer, "12"), P("@score", OleDbType.Numeric, "2.5"), P("@addtime", OleDbType.Date, "2024-06-01"));
        Exec(main, "insert into T(name,addtime) values(?,?)", P("?", OleDbType.VarChar, "d"), P("?", OleDbType.Date, new DateTime(2024, 6, 2, 9, 5, 0)));
        Exec(main, "insert into T(name,addtime) values(?,?)", P("?", OleDbType.VarChar, "n"), P("?", OleDbType.Date, DBNull.Value));
        // Ids over 3 are the three rows just inserted (4 to 6). Grouping by id makes count(*) a
        // computed column, so its type is checked too.
        DataTable t = Query("select typeof(name) as tn, typeof(n) as ti, typeof(score) as ts, addtime, cstr(addtime) as raw, id, count(*) as c from T where id>3 group by id order by id");
        Assert.Equal("text integer real", t.Rows[0]["tn"] + " " + t.Rows[0]["ti"] + " " + t.Rows[0]["ts"]);
        // Dates read back as DateTime, while cstr shows the stored text form, yyyy-MM-dd HH:mm:ss.
        // A DBNull date stays DBNull.
        Assert.Equal(new DateTime(2024, 6, 1), t.Rows[0]["addtime"]);
        Assert.Equal("2024-06-02 09:05:00", t.Rows[1]["raw"]);
        Assert.Equal(DBNull.Value, t.Rows[2]["addtime"]);
        // Integer columns and counts come back typed int, and the date column is typed DateTime.
        Assert.Equal(typeof(int), t.Columns["id"].DataType);
        Assert.Equal(typeof(int), t.Columns["c"].DataType);
        Assert.Equal(typeof(DateTime), t.Columns["addtime"].DataType);
        Assert.IsType<int>(Scalar("select count(*) from T"));
    }

    [Fact]
    public void PathTablesReadOtherDatabasesEvenMoreThanSQLiteCanAttach()
    {
        StringBuilder sql = new StringBuilder();
        for (int i = 0; i < 12; i++)
        {
            // Each database holds Q with ids 1 and 2 unapproved and id 3 approved, so every branch
            // picks id 2, tagged with its loop index as dbname.
            string db = NewDb("KM" + i, "create table Q(id integer, [check] varchar(20)); insert into Q values(1,'未审核'),(2,'未审核'),(3,'已审核')");
            if (i > 0) sql.Append(" UNION ALL ");
            // A bracketed file path before the table name reads Q from that other file. Twelve of
            // them in one statement go past SQLite's default limit of ten attached databases.
            sql.Append("select top 1 id, '" + i + "' AS dbname from [" + db + "].Q where check='未审核' order by id desc");
            if (i == 1)
                Assert.Equal(2, Query("select * from (" + sql + ") as temp_table").Rows.Count);
        }
        // dbname is text, so the sort runs '0','1','10','11','2' through '9', which puts '9' last
        // at index 11.
        DataTable t = Query("select top 9999 * from (" + sql + ") as temp_table where id>1 order by dbname");
        Assert.Equal(12, t.Rows.Count);
        Assert.Equal(2, t.Rows[11]["id"]);
        Assert.Equal("9", t.Rows[11]["dbname"]);
    }
}
