/*
 * Data access for the T_ApplyCash table through the DbHelperOleDb helper. Each method builds its
 * SQL in a StringBuilder with @-named placeholders and fills a matching OleDbParameter array by
 * index, so the placeholder order, array order and value assignments must agree. Rows are keyed by
 * the integer ID, which the caller supplies on insert. GetModel maps one row to a model or returns
 * null, and GetList returns a DataSet filtered by a where clause that the caller writes.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_ApplyCash
	/// </summary>
	public class T_ApplyCash
	{
		public T_ApplyCash()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_ApplyCash");
			strSql.Append(" where ID=@ID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_ApplyCash model)
		{
			// ID is inserted from the model rather than generated here, so the caller must provide
			// a new ID for each row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_ApplyCash(");
			strSql.Append("ID,bh,cash,Integral,Mark,addtime,updatebh,updatetime)");
			strSql.Append(" values (");
			strSql.Append("@ID,@bh,@cash,@Integral,@Mark,@addtime,@updatebh,@updatetime)");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4),
					new OleDbParameter("@bh", OleDbType.VarChar,20),
					new OleDbParameter("@cash", OleDbType.Integer,4),
					new OleDbParameter("@Integral", OleDbType.Integer,4),
					new OleDbParameter("@Mark", OleDbType.VarChar,50),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@updatebh", OleDbType.VarChar,20),
					new OleDbParameter("@updatetime", OleDbType.Date)};
			parameters[0].Value = model.ID;
			parameters[1].Value = model.bh;
			parameters[2].Value = model.cash;
			parameters[3].Value = model.Integral;
			parameters[4].Value = model.Mark;
			parameters[5].Value = model.addtime;
			parameters[6].Value = model.updatebh;
			parameters[7].Value = model.updatetime;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_ApplyCash model)
		{
			// Every column except ID is overwritten from the model, so the caller should pass a
			// fully filled model, for example one loaded through GetModel.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_ApplyCash set ");
			strSql.Append("bh=@bh,");
			strSql.Append("cash=@cash,");
			strSql.Append("Integral=@Integral,");
			strSql.Append("Mark=@Mark,");
			strSql.Append("addtime=@addtime,");
			strSql.Append("updatebh=@updatebh,");
			strSql.Append("updatetime=@updatetime");
			strSql.Append(" where ID=@ID ");
			// @ID comes last because its placeholder appears last, in the where clause, and OLE DB
			// binds parameters by position, not by name.
			OleDbParameter[] parameters = {
					new OleDbParameter("@bh", OleDbType.VarChar,20),
					new OleDbParameter("@cash", OleDbType.Integer,4),
					new OleDbParameter("@Integral", OleDbType.Integer,4),
					new OleDbParameter("@Mark", OleDbType.VarChar,50),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@updatebh", OleDbType.VarChar,20),
					new OleDbParameter("@updatetime", OleDbType.Date),
					new OleDbParameter("@ID", OleDbType.Integer,4)};
			parameters[0].Value = model.bh;
			parameters[1].Value = model.cash;
			parameters[2].Value = model.Integral;
			parameters[3].Value = model.Mark;
			parameters[4].Value = model.addtime;
			parameters[5].Value = model.updatebh;
			parameters[6].Value = model.updatetime;
			parameters[7].Value = model.ID;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_ApplyCash ");
			strSql.Append(" where ID=@ID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_ApplyCash GetModel(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,bh,cash,Integral,Mark,addtime,updatebh,updatetime from T_ApplyCash ");
			strSql.Append(" where ID=@ID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			// The model is created before the query, but it is returned only when a row exists;
			// otherwise the method returns null.
			_welriLio_Base.Model.T_ApplyCash model=new _welriLio_Base.Model.T_ApplyCash();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// A NULL column reads as "" through ToString. The empty-string checks therefore
				// leave such numeric and date fields at their model defaults instead of passing ""
				// to Parse, while bh, Mark and updatebh simply become "".
				if(ds.Tables[0].Rows[0]["ID"].ToString()!="")
				{
					model.ID=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
				}
				model.bh=ds.Tables[0].Rows[0]["bh"].ToString();
				if(ds.Tables[0].Rows[0]["cash"].ToString()!="")
				{
					model.cash=int.Parse(ds.Tables[0].Rows[0]["cash"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Integral"].ToString()!="")
				{
					model.Integral=int.Parse(ds.Tables[0].Rows[0]["Integral"].ToString());
				}
				model.Mark=ds.Tables[0].Rows[0]["Mark"].ToString();
				if(ds.Tables[0].Rows[0]["addtime"].ToString()!="")
				{
					// Dates go through ToString and then DateTime.Parse, and both use the current
					// culture.
					model.addtime=DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
				}
				model.updatebh=ds.Tables[0].Rows[0]["updatebh"].ToString();
				if(ds.Tables[0].Rows[0]["updatetime"].ToString()!="")
				{
					model.updatetime=DateTime.Parse(ds.Tables[0].Rows[0]["updatetime"].ToString());
				}
				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// A blank or whitespace strWhere returns every row. Otherwise it is appended as given,
			// so "bh='u1'" yields "... FROM T_ApplyCash  where bh='u1'", and a null strWhere
			// throws at Trim.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,bh,cash,Integral,Mark,addtime,updatebh,updatetime ");
			strSql.Append(" FROM T_ApplyCash ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperOleDb.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
