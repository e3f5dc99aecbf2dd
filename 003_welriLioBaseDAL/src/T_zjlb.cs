/*
 * Reads and writes rows of the T_zjlb table through DbHelperOleDb, and finds each row for update,
 * delete and lookup by its integer Id column. Add and Update copy all nine fields of a
 * _welriLio_Base.Model.T_zjlb into positional OleDb parameters. GetModel maps the first matching
 * row back into a new model, and GetList returns a DataSet filtered by caller-supplied SQL text.
 * The methods share no state and need no particular calling order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_zjlb
	/// </summary>
	public class T_zjlb
	{
		public T_zjlb()
		{}
		#region  BasicMethod


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_zjlb model)
		{
			// Inserts Id explicitly from model.Id, together with the other eight columns. The
			// parameter array below must match the order of the values list, because OleDb binds
			// parameters by position rather than by name.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_zjlb(");
			strSql.Append("Id,Bh,Name,T9C1,T9C2,T9C3,T9N1,T9N2,T9N3)");
			strSql.Append(" values (");
			strSql.Append("@Id,@Bh,@Name,@T9C1,@T9C2,@T9C3,@T9N1,@T9N2,@T9N3)");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer,4),
					new OleDbParameter("@Bh", OleDbType.VarChar,20),
					new OleDbParameter("@Name", OleDbType.VarChar,100),
					new OleDbParameter("@T9C1", OleDbType.VarChar,50),
					new OleDbParameter("@T9C2", OleDbType.VarChar,50),
					new OleDbParameter("@T9C3", OleDbType.VarChar,250),
					new OleDbParameter("@T9N1", OleDbType.Integer,4),
					new OleDbParameter("@T9N2", OleDbType.Integer,4),
					new OleDbParameter("@T9N3", OleDbType.Integer,4)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Bh;
			parameters[2].Value = model.Name;
			parameters[3].Value = model.T9C1;
			parameters[4].Value = model.T9C2;
			parameters[5].Value = model.T9C3;
			parameters[6].Value = model.T9N1;
			parameters[7].Value = model.T9N2;
			parameters[8].Value = model.T9N3;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_zjlb model)
		{
			// Rewrites every column, Id included, of the row selected by the where clause on Id.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_zjlb set ");
			strSql.Append("Id=@Id,");
			strSql.Append("Bh=@Bh,");
			strSql.Append("Name=@Name,");
			strSql.Append("T9C1=@T9C1,");
			strSql.Append("T9C2=@T9C2,");
			strSql.Append("T9C3=@T9C3,");
			strSql.Append("T9N1=@T9N1,");
			strSql.Append("T9N2=@T9N2,");
			strSql.Append("T9N3=@T9N3");
			strSql.Append(" where Id=@Id ");
			// These parameters follow the order of the SET list above, with Id first.
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer,4),
					new OleDbParameter("@Bh", OleDbType.VarChar,20),
					new OleDbParameter("@Name", OleDbType.VarChar,100),
					new OleDbParameter("@T9C1", OleDbType.VarChar,50),
					new OleDbParameter("@T9C2", OleDbType.VarChar,50),
					new OleDbParameter("@T9C3", OleDbType.VarChar,250),
					new OleDbParameter("@T9N1", OleDbType.Integer,4),
					new OleDbParameter("@T9N2", OleDbType.Integer,4),
					new OleDbParameter("@T9N3", OleDbType.Integer,4)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Bh;
			parameters[2].Value = model.Name;
			parameters[3].Value = model.T9C1;
			parameters[4].Value = model.T9C2;
			parameters[5].Value = model.T9C3;
			parameters[6].Value = model.T9N1;
			parameters[7].Value = model.T9N2;
			parameters[8].Value = model.T9N3;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int Id)
		{
			
			// Deletes the rows whose Id equals the argument. An Id with no matching row deletes
			// nothing.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_zjlb ");
			strSql.Append(" where Id=@Id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer,4)			};
			parameters[0].Value = Id;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_zjlb GetModel(int Id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id,Bh,Name,T9C1,T9C2,T9C3,T9N1,T9N2,T9N3 from T_zjlb ");
			strSql.Append(" where Id=@Id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer,4)			};
			parameters[0].Value = Id;

			// Returns null when no row has this Id. Otherwise every field is taken from the first
			// returned row.
			_welriLio_Base.Model.T_zjlb model=new _welriLio_Base.Model.T_zjlb();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// A NULL column arrives as an empty string, so each integer field is parsed only
				// when its text is non-empty and otherwise keeps the model's default. The string
				// columns take the empty string directly.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				model.Bh=ds.Tables[0].Rows[0]["Bh"].ToString();
				model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
				model.T9C1=ds.Tables[0].Rows[0]["T9C1"].ToString();
				model.T9C2=ds.Tables[0].Rows[0]["T9C2"].ToString();
				model.T9C3=ds.Tables[0].Rows[0]["T9C3"].ToString();
				if(ds.Tables[0].Rows[0]["T9N1"].ToString()!="")
				{
					model.T9N1=int.Parse(ds.Tables[0].Rows[0]["T9N1"].ToString());
				}
				if(ds.Tables[0].Rows[0]["T9N2"].ToString()!="")
				{
					model.T9N2=int.Parse(ds.Tables[0].Rows[0]["T9N2"].ToString());
				}
				if(ds.Tables[0].Rows[0]["T9N3"].ToString()!="")
				{
					model.T9N3=int.Parse(ds.Tables[0].Rows[0]["T9N3"].ToString());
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
			// An empty or whitespace strWhere returns every row. Any other text is appended
			// verbatim after "where" and must be a complete condition, such as "Bh='01'". A null
			// strWhere throws at Trim.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id,Bh,Name,T9C1,T9C2,T9C3,T9N1,T9N2,T9N3 ");
			strSql.Append(" FROM T_zjlb ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The filter is sent with no parameters, so all of its values must already be inside
			// the strWhere text.
			return DbHelperOleDb.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	} 
}
