// Stand-in for the Jet OLE DB provider over SQLite: the Jet functions this site's SQL calls,
// registered with SQLite (now, date, time, year, cstr, cint, lcase, left, Rnd, 4-argument InStr).
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal abstract class JetFunction : SqliteFunction
    {
        internal static void RegisterAll()
        {
            foreach (Type t in new[] { typeof(JetNow), typeof(JetDate), typeof(JetTime), typeof(JetYear), typeof(JetCStr),
                typeof(JetCInt), typeof(JetLCase), typeof(JetLeft), typeof(JetRnd), typeof(JetInStr) })
                RegisterFunction(t);
        }

        internal static object Text(object v)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        internal static DateTime Date(object v)
        {
            if (v is string) return DateTime.Parse((string)v, CultureInfo.InvariantCulture);
            return DateTime.FromOADate(Convert.ToDouble(v, CultureInfo.InvariantCulture));
        }
    }

    [SqliteFunction(Name = "now", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal sealed class JetNow : JetFunction
    {
        /// <summary>
        /// Jet's Now() gives a date/time value; this gives text, as do date and time below.
        /// </summary>
        public override object Invoke(object[] a) { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
    }

    [SqliteFunction(Name = "date", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal sealed class JetDate : JetFunction
    {
        public override object Invoke(object[] a) { return DateTime.Now.ToString("yyyy-MM-dd"); }
    }

    [SqliteFunction(Name = "time", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal sealed class JetTime : JetFunction
    {
        public override object Invoke(object[] a) { return DateTime.Now.ToString("HH:mm:ss"); }
    }

    [SqliteFunction(Name = "year", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class JetYear : JetFunction
    {
        public override object Invoke(object[] a) { return a[0] is DBNull ? (object)DBNull.Value : Date(a[0]).Year; }
    }

    [SqliteFunction(Name = "cstr", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class JetCStr : JetFunction
    {
        public override object Invoke(object[] a) { return Text(a[0]); }
    }

    [SqliteFunction(Name = "cint", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class JetCInt : JetFunction
    {
        public override object Invoke(object[] a)
        {
            // Jet's CInt raises an overflow outside -32768 to 32767; this returns a long with no
            // range test. Both round halves to even.
            return a[0] is DBNull ? (object)DBNull.Value : (long)Math.Round(Convert.ToDouble(a[0], CultureInfo.InvariantCulture));
        }
    }

    [SqliteFunction(Name = "lcase", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class JetLCase : JetFunction
    {
        public override object Invoke(object[] a) { object s = Text(a[0]); return s is string ? ((string)s).ToLowerInvariant() : s; }
    }

    // Jet left(x,n); SQLite cannot parse "left(" so the translation calls it jetleft.
    [SqliteFunction(Name = "jetleft", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class JetLeft : JetFunction
    {
        public override object Invoke(object[] a)
        {
            object s = Text(a[0]);
            int n = Convert.ToInt32(a[1], CultureInfo.InvariantCulture);
            return s is string && ((string)s).Length > n ? ((string)s).Substring(0, n) : s;
        }
    }

    [SqliteFunction(Name = "rnd", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal sealed class JetRnd : JetFunction
    {
        static readonly Random random = new Random();
        /// <summary>
        /// Jet's Rnd treats a negative argument as a seed that gives the same number each time, and
        /// zero as a repeat of the last one; here any argument is ignored.
        /// </summary>
        public override object Invoke(object[] a) { lock (random) return random.NextDouble(); }
    }

    // InStr(start, text, find, compare): 1-based position, 0 when absent; compare 1 ignores case.
    [SqliteFunction(Name = "instr", Arguments = 4, FuncType = FunctionType.Scalar)]
    internal sealed class JetInStr : JetFunction
    {
        public override object Invoke(object[] a)
        {
            if (a[1] is DBNull || a[2] is DBNull) return DBNull.Value;
            string s = (string)Text(a[1]), f = (string)Text(a[2]);
            int start = Convert.ToInt32(a[0], CultureInfo.InvariantCulture) - 1;
            if (start >= s.Length) return 0;
            bool text = Convert.ToInt32(a[3], CultureInfo.InvariantCulture) == 1;
            return s.IndexOf(f, start, text ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) + 1;
        }
    }
}
