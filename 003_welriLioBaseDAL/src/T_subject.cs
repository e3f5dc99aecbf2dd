/*
 * Stores and reads T_subject rows keyed by the string bh, moving name, dbname, show, topbh,
 * filepath and RCount between the model and parameterized OleDb statements run by DbHelperOleDb.
 * Exists counts the rows with a given bh, Add inserts a new row, and Update and Delete each target
 * one bh. GetModel maps the first matching row back to a model or returns null, and GetList
 * returns a DataSet filtered by text the caller supplies. GetModel and GetList read the ID column,
 * but Add and Update never write it.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_subject
	/// </summary>
	public class T_subject
	{
		public T_subject()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string bh)
		{
			StringBuilder strSql=new StringBuilder();
			// The count query goes to DbHelperOleDb.Exists, which decides the boolean result from
			// that count.
			strSql.Append("select count(1) from T_subject");
			strSql.Append(" where bh=@bh ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@bh", OleDbType.VarChar,20)			};
			parameters[0].Value = bh;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_subject model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_subject(");
			strSql.Append("bh,name,dbname,show,topbh,filepath,RCount)");
			strSql.Append(" values (");
			strSql.Append("@bh,@name,@dbname,@show,@topbh,@filepath,@RCount)");
			// The seven parameters follow the order of the insert column list, since OleDb ignores
			// their names when binding.
			OleDbParameter[] parameters = {
					new OleDbParameter("@bh", OleDbType.VarChar,20),
					new OleDbParameter("@name", OleDbType.VarChar,50),
					new OleDbParameter("@dbname", OleDbType.VarChar,50),
					new OleDbParameter("@show", OleDbType.Integer,4),
					new OleDbParameter("@topbh", OleDbType.VarChar,20),
					new OleDbParameter("@filepath", OleDbType.VarChar,255),
					new OleDbParameter("@RCount", OleDbType.Integer,4)};
			parameters[0].Value = model.bh;
			parameters[1].Value = model.name;
			parameters[2].Value = model.dbname;
			parameters[3].Value = model.show;
			parameters[4].Value = model.topbh;
			parameters[5].Value = model.filepath;
			parameters[6].Value = model.RCount;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_subject model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_subject set ");
			strSql.Append("name=@name,");
			strSql.Append("dbname=@dbname,");
			strSql.Append("show=@show,");
			strSql.Append("topbh=@topbh,");
			strSql.Append("filepath=@filepath,");
			strSql.Append("RCount=@RCount");
			// bh selects the row and is not itself changed, so Update cannot change a row's bh.
			strSql.Append(" where bh=@bh ");
			// bh is bound last to match its place after the set clause.
			OleDbParameter[] parameters = {
					new OleDbParameter("@name", OleDbType.VarChar,50),
					new OleDbParameter("@dbname", OleDbType.VarChar,50),
					new OleDbParameter("@show", OleDbType.Integer,4),
					new OleDbParameter("@topbh", OleDbType.VarChar,20),
					new OleDbParameter("@filepath", OleDbType.VarChar,255),
					new OleDbParameter("@RCount", OleDbType.Integer,4),
					new OleDbParameter("@bh", OleDbType.VarChar,20)};
			parameters[0].Value = model.name;
			parameters[1].Value = model.dbname;
			parameters[2].Value = model.show;
			parameters[3].Value = model.topbh;
			parameters[4].Value = model.filepath;
			parameters[5].Value = model.RCount;
			parameters[6].Value = model.bh;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string bh)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_subject ");
			strSql.Append(" where bh=@bh ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@bh", OleDbType.VarChar,20)			};
			parameters[0].Value = bh;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_subject GetModel(string bh)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,bh,name,dbname,show,topbh,filepath,RCount from T_subject ");
			strSql.Append(" where bh=@bh ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@bh", OleDbType.VarChar,20)			};
			parameters[0].Value = bh;

			_welriLio_Base.Model.T_subject model=new _welriLio_Base.Model.T_subject();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			// With no match the method returns null. Only the first matching row is mapped.
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["ID"].ToString()!="")
				{
					model.ID=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
				}
				model.bh=ds.Tables[0].Rows[0]["bh"].ToString();
				model.name=ds.Tables[0].Rows[0]["name"].ToString();
				model.dbname=ds.Tables[0].Rows[0]["dbname"].ToString();
				// show and RCount are integer columns that are parsed only when non-empty, so a
				// NULL leaves the model default. A stored 1 reads as "1" and parses to 1.
				if(ds.Tables[0].Rows[0]["show"].ToString()!="")
				{
					model.show=int.Parse(ds.Tables[0].Rows[0]["show"].ToString());
				}
				model.topbh=ds.Tables[0].Rows[0]["topbh"].ToString();
				model.filepath=ds.Tables[0].Rows[0]["filepath"].ToString();
				if(ds.Tables[0].Rows[0]["RCount"].ToString()!="")
				{
					model.RCount=int.Parse(ds.Tables[0].Rows[0]["RCount"].ToString());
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
			// Returns the same eight columns as GetModel, including ID, without mapping them to
			// models.
			strSql.Append("select ID,bh,name,dbname,show,topbh,filepath,RCount ");
			strSql.Append(" FROM T_subject ");
			// An empty or whitespace-only strWhere returns all rows, and a null strWhere throws at
			// Trim. Other text is appended after where verbatim and runs without parameters.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperOleDb.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
