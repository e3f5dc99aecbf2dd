/*
 * Maps rows of the T_Charge table to and from _welriLio_Base.Model.T_Charge objects through the
 * static DbHelperOleDb helpers, with one SQL statement per call. Each method builds its SQL text
 * in a StringBuilder, binds values through an OleDbParameter array, and passes both to
 * DbHelperOleDb.Exists, ExecuteSql or Query. The id column is the key for Exists, Update, Delete
 * and GetModel. Add writes the id the caller supplies rather than one chosen by the database. The
 * class keeps no fields, so calls share no state and can come in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_Charge
	/// </summary>
	public class T_Charge
	{
		public T_Charge()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			StringBuilder strSql=new StringBuilder();
			// Counts the rows whose id equals the argument, and DbHelperOleDb.Exists turns that
			// count into the returned bool.
			strSql.Append("select count(1) from T_Charge");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_Charge model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Charge(");
			strSql.Append("id,addtime,reason,state,Electron,bh,charge,chargetype,old_endtime,old_Integral,add_endtime,add_Integral,addren)");
			strSql.Append(" values (");
			strSql.Append("@id,@addtime,@reason,@state,@Electron,@bh,@charge,@chargetype,@old_endtime,@old_Integral,@add_endtime,@add_Integral,@addren)");
			// OLE DB binds parameters by position, not by name, so these thirteen entries must
			// follow the column list and placeholders above one for one.
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@reason", OleDbType.VarChar,255),
					new OleDbParameter("@state", OleDbType.VarChar,30),
					new OleDbParameter("@Electron", OleDbType.VarChar,30),
					new OleDbParameter("@bh", OleDbType.VarChar,20),
					new OleDbParameter("@charge", OleDbType.Double),
					new OleDbParameter("@chargetype", OleDbType.VarChar,50),
					new OleDbParameter("@old_endtime", OleDbType.Date),
					new OleDbParameter("@old_Integral", OleDbType.Double),
					new OleDbParameter("@add_endtime", OleDbType.Date),
					new OleDbParameter("@add_Integral", OleDbType.Double),
					new OleDbParameter("@addren", OleDbType.VarChar,20)};
			// Each value goes into the same index as its placeholder. model.id is written as
			// given, so the caller chooses the key, and Exists can test whether it is already
			// used.
			parameters[0].Value = model.id;
			parameters[1].Value = model.addtime;
			parameters[2].Value = model.reason;
			parameters[3].Value = model.state;
			parameters[4].Value = model.Electron;
			parameters[5].Value = model.bh;
			parameters[6].Value = model.charge;
			parameters[7].Value = model.chargetype;
			parameters[8].Value = model.old_endtime;
			parameters[9].Value = model.old_Integral;
			parameters[10].Value = model.add_endtime;
			parameters[11].Value = model.add_Integral;
			parameters[12].Value = model.addren;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_Charge model)
		{
			StringBuilder strSql=new StringBuilder();
			// Every column except id is overwritten from the model, so any model field left at its
			// default replaces the stored value.
			strSql.Append("update T_Charge set ");
			strSql.Append("addtime=@addtime,");
			strSql.Append("reason=@reason,");
			strSql.Append("state=@state,");
			strSql.Append("Electron=@Electron,");
			strSql.Append("bh=@bh,");
			strSql.Append("charge=@charge,");
			strSql.Append("chargetype=@chargetype,");
			strSql.Append("old_endtime=@old_endtime,");
			strSql.Append("old_Integral=@old_Integral,");
			strSql.Append("add_endtime=@add_endtime,");
			strSql.Append("add_Integral=@add_Integral,");
			strSql.Append("addren=@addren");
			strSql.Append(" where id=@id ");
			// @id comes last because its placeholder is last in the SQL, in the where clause. With
			// positional binding, moving it to the front would bind the id value to addtime and
			// shift every other value by one.
			OleDbParameter[] parameters = {
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@reason", OleDbType.VarChar,255),
					new OleDbParameter("@state", OleDbType.VarChar,30),
					new OleDbParameter("@Electron", OleDbType.VarChar,30),
					new OleDbParameter("@bh", OleDbType.VarChar,20),
					new OleDbParameter("@charge", OleDbType.Double),
					new OleDbParameter("@chargetype", OleDbType.VarChar,50),
					new OleDbParameter("@old_endtime", OleDbType.Date),
					new OleDbParameter("@old_Integral", OleDbType.Double),
					new OleDbParameter("@add_endtime", OleDbType.Date),
					new OleDbParameter("@add_Integral", OleDbType.Double),
					new OleDbParameter("@addren", OleDbType.VarChar,20),
					new OleDbParameter("@id", OleDbType.Integer,4)};
			parameters[0].Value = model.addtime;
			parameters[1].Value = model.reason;
			parameters[2].Value = model.state;
			parameters[3].Value = model.Electron;
			parameters[4].Value = model.bh;
			parameters[5].Value = model.charge;
			parameters[6].Value = model.chargetype;
			parameters[7].Value = model.old_endtime;
			parameters[8].Value = model.old_Integral;
			parameters[9].Value = model.add_endtime;
			parameters[10].Value = model.add_Integral;
			parameters[11].Value = model.addren;
			parameters[12].Value = model.id;

			// If no row has model.id, the update matches nothing and no row changes.
			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Charge ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			// Deleting an id that is not present removes nothing.
			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_Charge GetModel(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,addtime,reason,state,Electron,bh,charge,chargetype,old_endtime,old_Integral,add_endtime,add_Integral,addren from T_Charge ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			_welriLio_Base.Model.T_Charge model=new _welriLio_Base.Model.T_Charge();
			// The model is created before the query, but it is returned only if a row comes back.
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			// Only Rows[0] is read, and any further rows are ignored.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A NULL column arrives as DBNull, whose ToString() is the empty string. This
				// check therefore leaves the model's default in place instead of letting int.Parse
				// throw.
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
				}
				// String columns are copied without a check, so a NULL becomes the empty string
				// rather than null.
				model.reason=ds.Tables[0].Rows[0]["reason"].ToString();
				model.state=ds.Tables[0].Rows[0]["state"].ToString();
				model.Electron=ds.Tables[0].Rows[0]["Electron"].ToString();
				model.bh=ds.Tables[0].Rows[0]["bh"].ToString();
				if(ds.Tables[0].Rows[0]["charge"].ToString()!="")
				{
					// charge is written as OleDbType.Double but read back by parsing its text form
					// with float.Parse, under the current culture.
					model.charge=float.Parse(ds.Tables[0].Rows[0]["charge"].ToString());
				}
				model.chargetype=ds.Tables[0].Rows[0]["chargetype"].ToString();
				if(ds.Tables[0].Rows[0]["old_endtime"].ToString()!="")
				{
					model.old_endtime=DateTime.Parse(ds.Tables[0].Rows[0]["old_endtime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["old_Integral"].ToString()!="")
				{
					model.old_Integral=float.Parse(ds.Tables[0].Rows[0]["old_Integral"].ToString());
				}
				if(ds.Tables[0].Rows[0]["add_endtime"].ToString()!="")
				{
					model.add_endtime=DateTime.Parse(ds.Tables[0].Rows[0]["add_endtime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["add_Integral"].ToString()!="")
				{
					model.add_Integral=float.Parse(ds.Tables[0].Rows[0]["add_Integral"].ToString());
				}
				model.addren=ds.Tables[0].Rows[0]["addren"].ToString();
				return model;
			}
			else
			{
				// Callers must handle null, which is returned when no row matches id.
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,addtime,reason,state,Electron,bh,charge,chargetype,old_endtime,old_Integral,add_endtime,add_Integral,addren ");
			strSql.Append(" FROM T_Charge ");
			// strWhere must not be null, because Trim is called on it. An empty or whitespace-only
			// filter adds no where clause, so every row is returned.
			if(strWhere.Trim()!="")
			{
				// The filter is appended as raw SQL text. For example, "id>10" produces "... FROM
				// T_Charge  where id>10".
				strSql.Append(" where "+strWhere);
			}
			// Query is called without parameters because the filter is already part of the text.
			return DbHelperOleDb.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
