// Stand-in for the Jet OLE DB provider over SQLite: OleDbType, OleDbParameter and
// OleDbParameterCollection with the members this site calls. A value is converted to its
// declared type when the statement runs, as OleDb did; dates are stored as 'yyyy-MM-dd HH:mm:ss'.
using System.Collections.Generic;
using System.Globalization;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Integer = 3,
        Double = 5,
        Date = 7,
        Numeric = 131,
        VarChar = 200,
        LongVarChar = 201,
    }

    public sealed class OleDbParameter
    {
        bool typed;

        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }
        public OleDbParameter(string name, OleDbType type) { ParameterName = name; OleDbType = type; typed = true; }
        public OleDbParameter(string name, OleDbType type, int size) : this(name, type) { }

        public string ParameterName { get; set; }
        public OleDbType OleDbType { get; set; }
        public object Value { get; set; }

        // The value as SQLite stores it.
        internal object ToSqlite()
        {
            object v = Value;
            if (v == null || v is DBNull) return DBNull.Value;
            CultureInfo ic = CultureInfo.InvariantCulture;
            if (!typed)
                return v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss") : v is bool ? ((bool)v ? 1 : 0) : v;
            switch (OleDbType)
            {
                case OleDbType.Integer: return Convert.ToInt32(v, ic);
                case OleDbType.Double:
                case OleDbType.Numeric: return Convert.ToDouble(v, ic);
                case OleDbType.Date:
                    DateTime d = v is string ? DateTime.Parse((string)v) : Convert.ToDateTime(v, ic);
                    return d.ToString("yyyy-MM-dd HH:mm:ss");
                default: return Convert.ToString(v);
            }
        }
    }

    public sealed class OleDbParameterCollection
    {
        readonly List<OleDbParameter> list = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter p) { list.Add(p); return p; }
        public OleDbParameter Add(string name, OleDbType type) { return Add(new OleDbParameter(name, type)); }
        public OleDbParameter Add(string name, OleDbType type, int size) { return Add(new OleDbParameter(name, type, size)); }
        public OleDbParameter AddWithValue(string name, object value) { return Add(new OleDbParameter(name, value)); }
        public void AddRange(OleDbParameter[] ps) { list.AddRange(ps); }

        public OleDbParameter this[string name]
        {
            get
            {
                OleDbParameter p = Find(name);
                if (p == null) throw new IndexOutOfRangeException("An OleDbParameter with ParameterName '" + name + "' is not contained by this OleDbParameterCollection.");
                return p;
            }
        }

        OleDbParameter Find(string name)
        {
            return list.Find(p => p.ParameterName != null && string.Equals(p.ParameterName.TrimStart('@'), name.TrimStart('@'), StringComparison.OrdinalIgnoreCase));
        }

        // The parameter for placeholder number 'slot': a named placeholder takes the parameter
        // of its name if there is one, otherwise the one at its position, as Jet binds.
        internal OleDbParameter ForSlot(int slot, string name)
        {
            OleDbParameter p = name == null ? null : Find(name);
            if (p == null && slot < list.Count) p = list[slot];
            if (p == null) throw new InvalidOperationException("No value given for one or more required parameters.");
            return p;
        }
    }
}
