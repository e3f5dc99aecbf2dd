/*
 * Reads and writes T_education rows, a two-column table whose key id is a string of up to 20
 * characters, through DbHelperOleDb. Add inserts id and name, and Update changes name for a
 * matching id. GetModel returns the first matching row as a model, or null when there is none.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_education
	/// </summary>
	public class T_education
	{
		public T_education()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_education model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_education(");
			strSql.Append("id,name)");
			strSql.Append(" values (");
			strSql.Append("@id,@name)");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.VarChar,20),
					new OleDbParameter("@name", OleDbType.VarChar,50)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.name;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_education model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_education set ");
			strSql.Append("name=@name");
			strSql.Append(" where id=@id ");
			// OleDb binds by position, so name must come first here and id last, matching the
			// order of the placeholders in the update text.
			OleDbParameter[] parameters = {
					new OleDbParameter("@name", OleDbType.VarChar,50),
					new OleDbParameter("@id", OleDbType.VarChar,20)};
			parameters[0].Value = model.name;
			parameters[1].Value = model.id;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_education GetModel(string id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,name from T_education ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.VarChar,20)			};
			parameters[0].Value = id;

			_welriLio_Base.Model.T_education model=new _welriLio_Base.Model.T_education();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// id is a string column, so it is copied without parsing. A NULL value becomes an
				// empty string.
				model.id=ds.Tables[0].Rows[0]["id"].ToString();
				model.name=ds.Tables[0].Rows[0]["name"].ToString();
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
