using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace Maticsoft.DBUtility
{
	/// <summary>
	/// 数据访问基础类(基于OleDb): the statements the DAL runs on the main database.
	/// </summary>
	public static class DbHelperOleDb
	{
		/// <summary>
		/// The main database (OnlineDB.asax in the folder named by the appSetting DBPath, where
		/// "~" is the web root, or the program's folder outside a web host). Tests may set it.
		/// </summary>
		public static string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DbFolder() + "OnlineDB.asax";

		private static string DbFolder()
		{
			string path = ConfigurationManager.AppSettings["DBPath"] ?? "~/db/";
			if (path.StartsWith("~"))
			{
				string root = HostingEnvironment.IsHosted ? HttpRuntime.AppDomainAppPath : AppDomain.CurrentDomain.BaseDirectory;
				path = Path.Combine(root, path.Substring(1).TrimStart('/', '\\'));
			}
			path = Path.GetFullPath(path);
			return path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : path + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// 是否存在: a "select count(1) ..." that counts more than zero rows.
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
		public static DataSet Query(string SQLString)
		{
			return Query(SQLString, new OleDbParameter[0]);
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
