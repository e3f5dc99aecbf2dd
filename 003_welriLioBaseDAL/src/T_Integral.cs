/*
 * Reads and writes T_Integral rows (id, bh, integral, addtime, reason) as
 * _welriLio_Base.Model.T_Integral objects through DbHelperOleDb. Each method composes SQL in a
 * StringBuilder and binds values by position with an OleDbParameter array. id is the key for
 * Exists, Update, Delete and GetModel. Add stores the caller's id, so Exists can be used first to
 * see whether it is taken. GetList returns a whole DataSet and filters with a caller-written where
 * clause.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_Integral
	/// </summary>
	public class T_Integral
	{
		public T_Integral()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			StringBuilder strSql=new StringBuilder();
			// The count of rows with this id is handed to DbHelperOleDb.Exists, which produces the
			// bool.
			strSql.Append("select count(1) from T_Integral");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_Integral model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Integral(");
			strSql.Append("id,bh,integral,addtime,reason)");
			strSql.Append(" values (");
			strSql.Append("@id,@bh,@integral,@addtime,@reason)");
			// integral is bound as a four-byte OleDbType.Integer, unlike the Double amounts in the
			// T_Charge class. The array must follow the placeholder order.
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@bh", OleDbType.VarChar,20),
					new OleDbParameter("@integral", OleDbType.Integer,4),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@reason", OleDbType.VarChar,255)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.bh;
			parameters[2].Value = model.integral;
			parameters[3].Value = model.addtime;
			parameters[4].Value = model.reason;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_Integral model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Integral set ");
			strSql.Append("bh=@bh,");
			strSql.Append("integral=@integral,");
			strSql.Append("addtime=@addtime,");
			strSql.Append("reason=@reason");
			strSql.Append(" where id=@id ");
			// @id is last because it is last in the SQL. With positional binding, a different
			// order would write the id into bh.
			OleDbParameter[] parameters = {
					new OleDbParameter("@bh", OleDbType.VarChar,20),
					new OleDbParameter("@integral", OleDbType.Integer,4),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@reason", OleDbType.VarChar,255),
					new OleDbParameter("@id", OleDbType.Integer,4)};
			parameters[0].Value = model.bh;
			parameters[1].Value = model.integral;
			parameters[2].Value = model.addtime;
			parameters[3].Value = model.reason;
			parameters[4].Value = model.id;

			// An id with no matching row updates nothing.
			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Integral ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			// Removes at most the rows whose id matches, and nothing if none do.
			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_Integral GetModel(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,bh,integral,addtime,reason from T_Integral ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			_welriLio_Base.Model.T_Integral model=new _welriLio_Base.Model.T_Integral();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			// Only the first returned row is mapped into the model.
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				model.bh=ds.Tables[0].Rows[0]["bh"].ToString();
				// integral and addtime are parsed from text only when non-empty. A NULL, which
				// reads as "", keeps the model defaults instead of throwing.
				if(ds.Tables[0].Rows[0]["integral"].ToString()!="")
				{
					model.integral=int.Parse(ds.Tables[0].Rows[0]["integral"].ToString());
				}
				if(ds.Tables[0].Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
				}
				// reason is copied directly, so a NULL becomes "".
				model.reason=ds.Tables[0].Rows[0]["reason"].ToString();
				return model;
			}
			else
			{
				// Callers get null when the id is absent.
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,bh,integral,addtime,reason ");
			strSql.Append(" FROM T_Integral ");
			// strWhere must be non-null. Blank text returns every row. Otherwise, for example,
			// "bh='x'" yields "... FROM T_Integral  where bh='x'".
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperOleDb.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
