/*
 * Converts between rows of the T_mz table and _welriLio_Base.Model.T_mz objects, supporting
 * insert, full-row update, delete by id, single-row lookup and filtered listing. Every call builds
 * its own SQL text and OleDbParameter array and passes them to the static DbHelperOleDb helper, so
 * no state carries over between calls. There is no Exists method here, so a null result from
 * GetModel is the way to tell that an id is absent.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
using _welriLio_Base.Model;
namespace _welriLio_Base.DAL
{
	 	//T_mz
		
		public class T_mz
	{
   		     

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_mz model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_mz(");
			strSql.Append("id,Bh,Name,T6C1,T6C2,T6C3,T6N1,T6N2,T6N3)");
			strSql.Append(" values (");
			strSql.Append("@id,@Bh,@Name,@T6C1,@T6C2,@T6C3,@T6N1,@T6N2,@T6N3)");
			// OleDb binds by position, so a column added to the SQL must be added at the same
			// index here and in the value assignments below.
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@Bh", OleDbType.VarChar,20),
					new OleDbParameter("@Name", OleDbType.VarChar,100),
					new OleDbParameter("@T6C1", OleDbType.VarChar,50),
					new OleDbParameter("@T6C2", OleDbType.VarChar,50),
					new OleDbParameter("@T6C3", OleDbType.VarChar,250),
					new OleDbParameter("@T6N1", OleDbType.Integer,4),
					new OleDbParameter("@T6N2", OleDbType.Integer,4),
					new OleDbParameter("@T6N3", OleDbType.Integer,4)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.Bh;
			parameters[2].Value = model.Name;
			parameters[3].Value = model.T6C1;
			parameters[4].Value = model.T6C2;
			parameters[5].Value = model.T6C3;
			parameters[6].Value = model.T6N1;
			parameters[7].Value = model.T6N2;
			parameters[8].Value = model.T6N3;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_mz model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_mz set ");
			strSql.Append("id=@id,");
			strSql.Append("Bh=@Bh,");
			strSql.Append("Name=@Name,");
			strSql.Append("T6C1=@T6C1,");
			strSql.Append("T6C2=@T6C2,");
			strSql.Append("T6C3=@T6C3,");
			strSql.Append("T6N1=@T6N1,");
			strSql.Append("T6N2=@T6N2,");
			strSql.Append("T6N3=@T6N3");
			strSql.Append(" where id=@id ");
			// These parameters keep the same order as the SET list. All nine columns are replaced,
			// so the T6N and T6C fields take whatever the model currently holds.
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@Bh", OleDbType.VarChar,20),
					new OleDbParameter("@Name", OleDbType.VarChar,100),
					new OleDbParameter("@T6C1", OleDbType.VarChar,50),
					new OleDbParameter("@T6C2", OleDbType.VarChar,50),
					new OleDbParameter("@T6C3", OleDbType.VarChar,250),
					new OleDbParameter("@T6N1", OleDbType.Integer,4),
					new OleDbParameter("@T6N2", OleDbType.Integer,4),
					new OleDbParameter("@T6N3", OleDbType.Integer,4)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.Bh;
			parameters[2].Value = model.Name;
			parameters[3].Value = model.T6C1;
			parameters[4].Value = model.T6C2;
			parameters[5].Value = model.T6C3;
			parameters[6].Value = model.T6N1;
			parameters[7].Value = model.T6N2;
			parameters[8].Value = model.T6N3;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_mz ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			// Deleting an id that is not present removes nothing, and no result is reported back.
			parameters[0].Value = id;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_mz GetModel(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,Bh,Name,T6C1,T6C2,T6C3,T6N1,T6N2,T6N3 from T_mz ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;


			_welriLio_Base.Model.T_mz model=new _welriLio_Base.Model.T_mz();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			// Only the first returned row is read; with none, the method returns null.
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				model.Bh=ds.Tables[0].Rows[0]["Bh"].ToString();
				model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
				model.T6C1=ds.Tables[0].Rows[0]["T6C1"].ToString();
				model.T6C2=ds.Tables[0].Rows[0]["T6C2"].ToString();
				model.T6C3=ds.Tables[0].Rows[0]["T6C3"].ToString();
				// Each integer column is parsed only when its string form is non-empty, because a
				// NULL value gives an empty string and int.Parse would throw on it. For example, a
				// NULL T6N2 leaves model.T6N2 at its default, while a T6N1 of 5 becomes 5.
				if(ds.Tables[0].Rows[0]["T6N1"].ToString()!="")
				{
					model.T6N1=int.Parse(ds.Tables[0].Rows[0]["T6N1"].ToString());
				}
				if(ds.Tables[0].Rows[0]["T6N2"].ToString()!="")
				{
					model.T6N2=int.Parse(ds.Tables[0].Rows[0]["T6N2"].ToString());
				}
				if(ds.Tables[0].Rows[0]["T6N3"].ToString()!="")
				{
					model.T6N3=int.Parse(ds.Tables[0].Rows[0]["T6N3"].ToString());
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
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,Bh,Name,T6C1,T6C2,T6C3,T6N1,T6N2,T6N3 ");
			strSql.Append(" FROM T_mz ");
			// A blank or whitespace-only filter returns the whole table, while a null filter
			// throws at Trim. Any other text is used as the raw WHERE condition.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperOleDb.Query(strSql.ToString());
		}

	}
}
