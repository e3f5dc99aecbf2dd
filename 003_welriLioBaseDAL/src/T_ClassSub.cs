/*
 * Reads and writes rows of the T_ClassSub table over OleDb, using the bh text column as the key
 * and also storing name and topbh. Each method builds its SQL text, binds values through
 * OleDbParameter objects and hands the work to the static DbHelperOleDb helper, so the class holds
 * no state between calls. Add, Update and Delete return nothing, Exists reports whether a bh is
 * present, GetModel maps one row onto a Model.T_ClassSub, and GetList returns a DataSet. topbh is
 * stored and read as plain text; nothing here checks it against other rows.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_ClassSub
	/// </summary>
	public class T_ClassSub
	{
		public T_ClassSub()
		{}
		#region  BasicMethod



		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string bh)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_ClassSub");
			strSql.Append(" where bh=@bh ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@bh", OleDbType.VarChar,50)			};
			parameters[0].Value = bh;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_ClassSub model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_ClassSub(");
			// The insert supplies bh, name and topbh; ID is not written by this method.
			strSql.Append("bh,name,topbh)");
			strSql.Append(" values (");
			strSql.Append("@bh,@name,@topbh)");
			OleDbParameter[] parameters = {
					new OleDbParameter("@bh", OleDbType.VarChar,20),
					new OleDbParameter("@name", OleDbType.VarChar,50),
					new OleDbParameter("@topbh", OleDbType.VarChar,20)};
			parameters[0].Value = model.bh;
			parameters[1].Value = model.name;
			parameters[2].Value = model.topbh;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_ClassSub model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_ClassSub set ");
			strSql.Append("name=@name,");
			strSql.Append("topbh=@topbh");
			strSql.Append(" where bh=@bh ");
			// OleDb matches parameters by position, so this array follows the SQL's placeholder
			// order: name, then topbh, then bh for the where clause.
			OleDbParameter[] parameters = {
					new OleDbParameter("@name", OleDbType.VarChar,50),
					new OleDbParameter("@topbh", OleDbType.VarChar,20),
					new OleDbParameter("@bh", OleDbType.VarChar,20)};
			parameters[0].Value = model.name;
			parameters[1].Value = model.topbh;
			parameters[2].Value = model.bh;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string bh)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_ClassSub ");
			strSql.Append(" where bh=@bh ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@bh", OleDbType.VarChar,50)			};
			parameters[0].Value = bh;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_ClassSub GetModel(string bh)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,bh,name,topbh from T_ClassSub ");
			strSql.Append(" where bh=@bh ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@bh", OleDbType.VarChar,50)			};
			parameters[0].Value = bh;

			_welriLio_Base.Model.T_ClassSub model=new _welriLio_Base.Model.T_ClassSub();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			// An unmatched bh gives null; when several rows match, only the first becomes the
			// model.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A null ID arrives as an empty string, so the model keeps its default ID instead
				// of int.Parse failing.
				if(ds.Tables[0].Rows[0]["ID"].ToString()!="")
				{
					model.ID=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
				}
				model.bh=ds.Tables[0].Rows[0]["bh"].ToString();
				model.name=ds.Tables[0].Rows[0]["name"].ToString();
				// Text columns are copied through ToString, so a database null becomes an empty
				// string here rather than null.
				model.topbh=ds.Tables[0].Rows[0]["topbh"].ToString();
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
			strSql.Append("select ID,bh,name,topbh ");
			strSql.Append(" FROM T_ClassSub ");
			// A blank filter returns the whole table, a null filter throws at Trim, and any other
			// text is appended after " where " as written.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperOleDb.Query(strSql.ToString());
		}

	
		#endregion  BasicMethod

		#region  ExtensionMethod
		#endregion  ExtensionMethod
	}
}
