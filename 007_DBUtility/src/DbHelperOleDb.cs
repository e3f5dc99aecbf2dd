using System;
using System.Data;
using System.Data.OleDb;

namespace Maticsoft.DBUtility
{
	/// <summary>
	/// 数据访问基础类(基于OleDb)
	/// The statements the DAL runs on the main database.
	/// </summary>
	public static class DbHelperOleDb
	{
		/// <summary>
		/// The main database, as Class_welriLio.Return_Conn() names it (appSetting DBPath).
		/// </summary>
		public static string connectionString = new _welriLio.Class_welriLio().Return_Conn();

		/// <summary>
		/// 是否存在
		/// A "select count(1) ..." that counts more than zero rows.
		/// </summary>
		public static bool Exists(string strSql, params OleDbParameter[] cmdParms)
		{
			using (OleDbConnection connection = new OleDbConnection(connectionString))
			{
				object obj = PrepareCommand(strSql, connection, cmdParms).ExecuteScalar();
				return obj != null && obj != DBNull.Value && Convert.ToInt32(obj) != 0;
			}
		}

		/// <summary>
		/// 执行SQL语句，返回影响的记录数
		/// </summary>
		public static int ExecuteSql(string SQLString, params OleDbParameter[] cmdParms)
		{
			using (OleDbConnection connection = new OleDbConnection(connectionString))
			{
				return PrepareCommand(SQLString, connection, cmdParms).ExecuteNonQuery();
			}
		}

		/// <summary>
		/// 执行查询语句，返回DataSet
		/// </summary>
		public static DataSet Query(string SQLString, params OleDbParameter[] cmdParms)
		{
			using (OleDbConnection connection = new OleDbConnection(connectionString))
			{
				DataSet ds = new DataSet();
				new OleDbDataAdapter(PrepareCommand(SQLString, connection, cmdParms)).Fill(ds, "ds");
				return ds;
			}
		}

		private static OleDbCommand PrepareCommand(string cmdText, OleDbConnection conn, OleDbParameter[] cmdParms)
		{
			conn.Open();
			OleDbCommand cmd = new OleDbCommand(cmdText, conn);
			cmd.Parameters.AddRange(cmdParms);
			return cmd;
		}
	}
}
