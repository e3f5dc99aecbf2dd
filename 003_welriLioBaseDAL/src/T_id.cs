/*
 * Persists T_id rows keyed by the integer Id, moving thirteen columns between the T_id model and
 * OleDb parameters executed by DbHelperOleDb. Add and Update each fill a parameter array in the
 * exact order of their column list or set clause, and Delete removes a row by Id. GetModel maps
 * the first matching row back to a model, and GetList returns a DataSet of all thirteen columns
 * filtered by text the caller supplies. GetModel parses the three integer columns and copies the
 * rest as strings.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_id
	/// </summary>
	public class T_id
	{
		public T_id()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_id model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_id(");
			strSql.Append("Id,T4C3,T4N1,T4N2,T4N3,Name,Idbh,Jm,Col008,Yzbm,Address,T4C1,T4C2)");
			strSql.Append(" values (");
			strSql.Append("@Id,@T4C3,@T4N1,@T4N2,@T4N3,@Name,@Idbh,@Jm,@Col008,@Yzbm,@Address,@T4C1,@T4C2)");
			// The thirteen parameters are bound by position. Adding or removing a column means
			// changing the column list, the values list, this array and the assignments below at
			// the same place, or values land in the wrong columns.
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer,4),
					new OleDbParameter("@T4C3", OleDbType.VarChar,250),
					new OleDbParameter("@T4N1", OleDbType.Integer,4),
					new OleDbParameter("@T4N2", OleDbType.Integer,4),
					new OleDbParameter("@T4N3", OleDbType.Integer,4),
					new OleDbParameter("@Name", OleDbType.VarChar,100),
					new OleDbParameter("@Idbh", OleDbType.VarChar,20),
					new OleDbParameter("@Jm", OleDbType.VarChar,50),
					new OleDbParameter("@Col008", OleDbType.VarChar,50),
					new OleDbParameter("@Yzbm", OleDbType.VarChar,50),
					new OleDbParameter("@Address", OleDbType.VarChar,250),
					new OleDbParameter("@T4C1", OleDbType.VarChar,50),
					new OleDbParameter("@T4C2", OleDbType.VarChar,50)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.T4C3;
			parameters[2].Value = model.T4N1;
			parameters[3].Value = model.T4N2;
			parameters[4].Value = model.T4N3;
			parameters[5].Value = model.Name;
			parameters[6].Value = model.Idbh;
			parameters[7].Value = model.Jm;
			parameters[8].Value = model.Col008;
			parameters[9].Value = model.Yzbm;
			parameters[10].Value = model.Address;
			parameters[11].Value = model.T4C1;
			parameters[12].Value = model.T4C2;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_id model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_id set ");
			strSql.Append("T4C3=@T4C3,");
			strSql.Append("T4N1=@T4N1,");
			strSql.Append("T4N2=@T4N2,");
			strSql.Append("T4N3=@T4N3,");
			strSql.Append("Name=@Name,");
			strSql.Append("Idbh=@Idbh,");
			strSql.Append("Jm=@Jm,");
			strSql.Append("Col008=@Col008,");
			strSql.Append("Yzbm=@Yzbm,");
			strSql.Append("Address=@Address,");
			strSql.Append("T4C1=@T4C1,");
			strSql.Append("T4C2=@T4C2");
			// Id is only the match key and is not rewritten. It is bound last, as parameters[12].
			strSql.Append(" where Id=@Id ");
			// This array mirrors the set clause rather than the insert order, so Id moves from
			// first place to last.
			OleDbParameter[] parameters = {
					new OleDbParameter("@T4C3", OleDbType.VarChar,250),
					new OleDbParameter("@T4N1", OleDbType.Integer,4),
					new OleDbParameter("@T4N2", OleDbType.Integer,4),
					new OleDbParameter("@T4N3", OleDbType.Integer,4),
					new OleDbParameter("@Name", OleDbType.VarChar,100),
					new OleDbParameter("@Idbh", OleDbType.VarChar,20),
					new OleDbParameter("@Jm", OleDbType.VarChar,50),
					new OleDbParameter("@Col008", OleDbType.VarChar,50),
					new OleDbParameter("@Yzbm", OleDbType.VarChar,50),
					new OleDbParameter("@Address", OleDbType.VarChar,250),
					new OleDbParameter("@T4C1", OleDbType.VarChar,50),
					new OleDbParameter("@T4C2", OleDbType.VarChar,50),
					new OleDbParameter("@Id", OleDbType.Integer,4)};
			parameters[0].Value = model.T4C3;
			parameters[1].Value = model.T4N1;
			parameters[2].Value = model.T4N2;
			parameters[3].Value = model.T4N3;
			parameters[4].Value = model.Name;
			parameters[5].Value = model.Idbh;
			parameters[6].Value = model.Jm;
			parameters[7].Value = model.Col008;
			parameters[8].Value = model.Yzbm;
			parameters[9].Value = model.Address;
			parameters[10].Value = model.T4C1;
			parameters[11].Value = model.T4C2;
			parameters[12].Value = model.Id;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int Id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_id ");
			strSql.Append(" where Id=@Id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer,4)			};
			parameters[0].Value = Id;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_id GetModel(int Id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id,T4C3,T4N1,T4N2,T4N3,Name,Idbh,Jm,Col008,Yzbm,Address,T4C1,T4C2 from T_id ");
			strSql.Append(" where Id=@Id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer,4)			};
			parameters[0].Value = Id;

			_welriLio_Base.Model.T_id model=new _welriLio_Base.Model.T_id();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			// Only the first row is mapped. With no row the method returns null, so callers must
			// check the result before using it.
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				model.T4C3=ds.Tables[0].Rows[0]["T4C3"].ToString();
				// Each integer column is parsed only when it is non-empty. For example, a NULL
				// T4N1 gives "" and the field keeps its default, while a stored 7 gives "7" and
				// parses to 7.
				if(ds.Tables[0].Rows[0]["T4N1"].ToString()!="")
				{
					model.T4N1=int.Parse(ds.Tables[0].Rows[0]["T4N1"].ToString());
				}
				if(ds.Tables[0].Rows[0]["T4N2"].ToString()!="")
				{
					model.T4N2=int.Parse(ds.Tables[0].Rows[0]["T4N2"].ToString());
				}
				if(ds.Tables[0].Rows[0]["T4N3"].ToString()!="")
				{
					model.T4N3=int.Parse(ds.Tables[0].Rows[0]["T4N3"].ToString());
				}
				model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
				model.Idbh=ds.Tables[0].Rows[0]["Idbh"].ToString();
				model.Jm=ds.Tables[0].Rows[0]["Jm"].ToString();
				model.Col008=ds.Tables[0].Rows[0]["Col008"].ToString();
				model.Yzbm=ds.Tables[0].Rows[0]["Yzbm"].ToString();
				model.Address=ds.Tables[0].Rows[0]["Address"].ToString();
				model.T4C1=ds.Tables[0].Rows[0]["T4C1"].ToString();
				model.T4C2=ds.Tables[0].Rows[0]["T4C2"].ToString();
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
			StringBuilder strSql=new StringBuilder();
			// Selects the same thirteen columns as GetModel but returns them unmapped, in a
			// DataSet.
			strSql.Append("select Id,T4C3,T4N1,T4N2,T4N3,Name,Idbh,Jm,Col008,Yzbm,Address,T4C1,T4C2 ");
			strSql.Append(" FROM T_id ");
			// An empty or whitespace-only strWhere leaves out the where clause and returns every
			// row, and a null strWhere throws at Trim. Otherwise the text is appended as written,
			// so it must be a condition such as Id>10 without the word where.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// This overload takes no parameters, so any values in strWhere must already be written
			// into the text.
			return DbHelperOleDb.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
