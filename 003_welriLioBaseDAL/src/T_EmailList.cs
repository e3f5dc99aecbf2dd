/*
 * Reads and writes rows of the two-column T_EmailList table, id and Email, as
 * _welriLio_Base.Model.T_EmailList objects. Each method builds SQL in a StringBuilder and runs it
 * through DbHelperOleDb with positionally bound OleDbParameter arrays. id is the key for lookup,
 * update and delete, and Add stores the caller's id unchanged.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_EmailList
	/// </summary>
	public class T_EmailList
	{
		public T_EmailList()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_EmailList");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_EmailList model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_EmailList(");
			strSql.Append("id,Email)");
			strSql.Append(" values (");
			strSql.Append("@id,@Email)");
			// The array order must match the placeholders, @id then @Email, because OLE DB binds
			// by position.
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@Email", OleDbType.VarChar,50)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.Email;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_EmailList model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_EmailList set ");
			strSql.Append("Email=@Email");
			strSql.Append(" where id=@id ");
			// @Email comes first and @id second here, because in the update text Email appears
			// before the where clause. Swapping them would bind the id to Email.
			OleDbParameter[] parameters = {
					new OleDbParameter("@Email", OleDbType.VarChar,50),
					new OleDbParameter("@id", OleDbType.Integer,4)};
			parameters[0].Value = model.Email;
			parameters[1].Value = model.id;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_EmailList ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_EmailList GetModel(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,Email from T_EmailList ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			_welriLio_Base.Model.T_EmailList model=new _welriLio_Base.Model.T_EmailList();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// A NULL id gives "" from DBNull.ToString(), so the default id is kept rather than
				// int.Parse throwing.
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				// A NULL Email is stored as the empty string, not null.
				model.Email=ds.Tables[0].Rows[0]["Email"].ToString();
				return model;
			}
			else
			{
				// null signals that no row has this id.
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,Email ");
			strSql.Append(" FROM T_EmailList ");
			// A null strWhere throws on Trim. An empty or blank one returns all rows. Any other
			// text is appended after " where " as raw SQL.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperOleDb.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
