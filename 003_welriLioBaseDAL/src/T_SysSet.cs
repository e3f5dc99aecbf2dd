/*
 * Maps rows of the T_SysSet table, keyed by the string column bh, to and from the T_SysSet model
 * through parameterized OleDb commands run by DbHelperOleDb. Add and Update copy every editable
 * model field into a parameter array, and Delete removes a row by bh. GetModel reads one row back
 * into a new model. The id column is read by GetModel but is never written by Add or Update.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_SysSet
	/// </summary>
	public class T_SysSet
	{
		public T_SysSet()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_SysSet model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_SysSet(");
			// GROUP is an SQL keyword, so the column name is bracketed. Without the brackets the
			// statement would not parse.
			strSql.Append("bh,name,rl,sort,[group])");
			strSql.Append(" values (");
			strSql.Append("@bh,@name,@rl,@sort,@group)");
			// OleDb binds parameters by position, not by name, so this array must list values in
			// the same order as the placeholders in the SQL text.
			OleDbParameter[] parameters = {
					new OleDbParameter("@bh", OleDbType.VarChar,20),
					new OleDbParameter("@name", OleDbType.VarChar,50),
					new OleDbParameter("@rl", OleDbType.VarChar,255),
					new OleDbParameter("@sort", OleDbType.Integer,4),
					new OleDbParameter("@group", OleDbType.VarChar,20)};
			parameters[0].Value = model.bh;
			parameters[1].Value = model.name;
			parameters[2].Value = model.rl;
			parameters[3].Value = model.sort;
			parameters[4].Value = model.group;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_SysSet model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_SysSet set ");
			strSql.Append("name=@name,");
			strSql.Append("rl=@rl,");
			strSql.Append("sort=@sort,");
			strSql.Append("[group]=@group");
			// bh is only the match key here and is not updated. A bh with no row changes nothing.
			strSql.Append(" where bh=@bh ");
			// The key parameter comes last because it is the last placeholder in the statement.
			// Moving it would bind values to the wrong columns.
			OleDbParameter[] parameters = {
					new OleDbParameter("@name", OleDbType.VarChar,50),
					new OleDbParameter("@rl", OleDbType.VarChar,255),
					new OleDbParameter("@sort", OleDbType.Integer,4),
					new OleDbParameter("@group", OleDbType.VarChar,20),
					new OleDbParameter("@bh", OleDbType.VarChar,20)};
			parameters[0].Value = model.name;
			parameters[1].Value = model.rl;
			parameters[2].Value = model.sort;
			parameters[3].Value = model.group;
			parameters[4].Value = model.bh;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string bh)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_SysSet ");
			strSql.Append(" where bh=@bh ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@bh", OleDbType.VarChar,20)			};
			parameters[0].Value = bh;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_SysSet GetModel(string bh)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,bh,name,rl,sort,[group] from T_SysSet ");
			strSql.Append(" where bh=@bh ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@bh", OleDbType.VarChar,20)			};
			parameters[0].Value = bh;

			_welriLio_Base.Model.T_SysSet model=new _welriLio_Base.Model.T_SysSet();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			// Only the first returned row is used. When no row matches, null is returned instead
			// of an empty model.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A NULL column reads back as an empty string through ToString. This check
				// therefore skips int.Parse and leaves id at the model's default instead of
				// throwing.
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				model.bh=ds.Tables[0].Rows[0]["bh"].ToString();
				model.name=ds.Tables[0].Rows[0]["name"].ToString();
				model.rl=ds.Tables[0].Rows[0]["rl"].ToString();
				if(ds.Tables[0].Rows[0]["sort"].ToString()!="")
				{
					model.sort=int.Parse(ds.Tables[0].Rows[0]["sort"].ToString());
				}
				model.group=ds.Tables[0].Rows[0]["group"].ToString();
				return model;
			}
			else
			{
				return null;
			}
		}

		#endregion  BasicMethod
	}
}
