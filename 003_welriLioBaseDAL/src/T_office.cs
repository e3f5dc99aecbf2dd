/*
 * Reads and writes the T_office table, mapping each row to and from a
 * _welriLio_Base.Model.T_office object keyed by a capitalised Id. Add and Update copy all twelve
 * model properties into positional OleDb parameters. Delete and GetModel work from a single Id,
 * and GetList returns a DataSet for an optional WHERE text. Each method is self-contained,
 * building its SQL and parameters afresh and handing them to DbHelperOleDb, so calls may be made
 * in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
using _welriLio_Base.Model;
namespace _welriLio_Base.DAL
{
	 	//T_office
		
		public class T_office
	{
   		     

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_office model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_office(");
			strSql.Append("Id,T7N1,T7N2,T7N3,Bmbh,Bmname,Head,Telephone,Address,T7C1,T7C2,T7C3)");
			strSql.Append(" values (");
			strSql.Append("@Id,@T7N1,@T7N2,@T7N3,@Bmbh,@Bmname,@Head,@Telephone,@Address,@T7C1,@T7C2,@T7C3)");
			// Index order here is the contract with the SQL above: 0 is Id, 1 to 3 are the integer
			// columns and 4 to 11 are the text columns. OleDb ignores the names and binds by
			// position.
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer,4),
					new OleDbParameter("@T7N1", OleDbType.Integer,4),
					new OleDbParameter("@T7N2", OleDbType.Integer,4),
					new OleDbParameter("@T7N3", OleDbType.Integer,4),
					new OleDbParameter("@Bmbh", OleDbType.VarChar,20),
					new OleDbParameter("@Bmname", OleDbType.VarChar,100),
					new OleDbParameter("@Head", OleDbType.VarChar,100),
					new OleDbParameter("@Telephone", OleDbType.VarChar,50),
					new OleDbParameter("@Address", OleDbType.VarChar,250),
					new OleDbParameter("@T7C1", OleDbType.VarChar,50),
					new OleDbParameter("@T7C2", OleDbType.VarChar,50),
					new OleDbParameter("@T7C3", OleDbType.VarChar,250)};
			// The key Id is inserted from the model; this method does not generate it.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.T7N1;
			parameters[2].Value = model.T7N2;
			parameters[3].Value = model.T7N3;
			parameters[4].Value = model.Bmbh;
			parameters[5].Value = model.Bmname;
			parameters[6].Value = model.Head;
			parameters[7].Value = model.Telephone;
			parameters[8].Value = model.Address;
			parameters[9].Value = model.T7C1;
			parameters[10].Value = model.T7C2;
			parameters[11].Value = model.T7C3;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_office model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_office set ");
			strSql.Append("Id=@Id,");
			strSql.Append("T7N1=@T7N1,");
			strSql.Append("T7N2=@T7N2,");
			strSql.Append("T7N3=@T7N3,");
			strSql.Append("Bmbh=@Bmbh,");
			strSql.Append("Bmname=@Bmname,");
			strSql.Append("Head=@Head,");
			strSql.Append("Telephone=@Telephone,");
			strSql.Append("Address=@Address,");
			strSql.Append("T7C1=@T7C1,");
			strSql.Append("T7C2=@T7C2,");
			strSql.Append("T7C3=@T7C3");
			strSql.Append(" where Id=@Id ");
			// Keep this array matched to the SET clause. Every column, including Address and the
			// T7C fields, is overwritten, so pass a fully loaded model.
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer,4),
					new OleDbParameter("@T7N1", OleDbType.Integer,4),
					new OleDbParameter("@T7N2", OleDbType.Integer,4),
					new OleDbParameter("@T7N3", OleDbType.Integer,4),
					new OleDbParameter("@Bmbh", OleDbType.VarChar,20),
					new OleDbParameter("@Bmname", OleDbType.VarChar,100),
					new OleDbParameter("@Head", OleDbType.VarChar,100),
					new OleDbParameter("@Telephone", OleDbType.VarChar,50),
					new OleDbParameter("@Address", OleDbType.VarChar,250),
					new OleDbParameter("@T7C1", OleDbType.VarChar,50),
					new OleDbParameter("@T7C2", OleDbType.VarChar,50),
					new OleDbParameter("@T7C3", OleDbType.VarChar,250)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.T7N1;
			parameters[2].Value = model.T7N2;
			parameters[3].Value = model.T7N3;
			parameters[4].Value = model.Bmbh;
			parameters[5].Value = model.Bmname;
			parameters[6].Value = model.Head;
			parameters[7].Value = model.Telephone;
			parameters[8].Value = model.Address;
			parameters[9].Value = model.T7C1;
			parameters[10].Value = model.T7C2;
			parameters[11].Value = model.T7C3;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int Id)
		{
			
			// Removes the row with this Id; a missing Id affects no rows, and nothing signals
			// that.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_office ");
			strSql.Append(" where Id=@Id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer,4)			};
			parameters[0].Value = Id;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_office GetModel(int Id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id,T7N1,T7N2,T7N3,Bmbh,Bmname,Head,Telephone,Address,T7C1,T7C2,T7C3 from T_office ");
			strSql.Append(" where Id=@Id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer,4)			};
			parameters[0].Value = Id;


			_welriLio_Base.Model.T_office model=new _welriLio_Base.Model.T_office();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			// No row yields null; otherwise the first row fills the model, integer columns first
			// and then text.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A NULL integer column has an empty string form, so the check keeps int.Parse
				// from throwing and leaves the model's default. For example, a row with T7N3 NULL
				// leaves model.T7N3 unset while the other numbers are copied.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["T7N1"].ToString()!="")
				{
					model.T7N1=int.Parse(ds.Tables[0].Rows[0]["T7N1"].ToString());
				}
				if(ds.Tables[0].Rows[0]["T7N2"].ToString()!="")
				{
					model.T7N2=int.Parse(ds.Tables[0].Rows[0]["T7N2"].ToString());
				}
				if(ds.Tables[0].Rows[0]["T7N3"].ToString()!="")
				{
					model.T7N3=int.Parse(ds.Tables[0].Rows[0]["T7N3"].ToString());
				}
				// Text fields copy straight through ToString, so a NULL Head or Telephone arrives
				// as an empty string rather than null.
				model.Bmbh=ds.Tables[0].Rows[0]["Bmbh"].ToString();
				model.Bmname=ds.Tables[0].Rows[0]["Bmname"].ToString();
				model.Head=ds.Tables[0].Rows[0]["Head"].ToString();
				model.Telephone=ds.Tables[0].Rows[0]["Telephone"].ToString();
				model.Address=ds.Tables[0].Rows[0]["Address"].ToString();
				model.T7C1=ds.Tables[0].Rows[0]["T7C1"].ToString();
				model.T7C2=ds.Tables[0].Rows[0]["T7C2"].ToString();
				model.T7C3=ds.Tables[0].Rows[0]["T7C3"].ToString();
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
			strSql.Append("select Id,T7N1,T7N2,T7N3,Bmbh,Bmname,Head,Telephone,Address,T7C1,T7C2,T7C3 ");
			strSql.Append(" FROM T_office ");
			// An empty or whitespace-only strWhere lists every office row, and a null strWhere
			// throws at Trim. Other text becomes the WHERE clause exactly as written, for example
			// "Bmbh='01'".
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperOleDb.Query(strSql.ToString());
		}

	}
}
