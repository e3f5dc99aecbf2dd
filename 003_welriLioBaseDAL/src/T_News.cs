/*
 * Maps T_News rows to and from _welriLio_Base.Model.T_News objects through DbHelperOleDb. Unlike
 * the other tables here, the key column is title_id, not id. Each method builds SQL in a
 * StringBuilder and binds values with an OleDbParameter array whose order must match the
 * placeholder order, because OLE DB binds by position. Add writes the caller's title_id, and
 * Update, Delete and GetModel all select the row by it.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_News
	/// </summary>
	public class T_News
	{
		public T_News()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_News model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_News(");
			// title_id is written as supplied by the caller, not generated here.
			strSql.Append("title_id,type_id,title_name,content,publishtime,publisher)");
			strSql.Append(" values (");
			strSql.Append("@title_id,@type_id,@title_name,@content,@publishtime,@publisher)");
			// The six parameters follow the column list in order: title_id, type_id, title_name,
			// content, publishtime, publisher.
			OleDbParameter[] parameters = {
					new OleDbParameter("@title_id", OleDbType.Integer,4),
					new OleDbParameter("@type_id", OleDbType.Integer,4),
					new OleDbParameter("@title_name", OleDbType.VarChar,100),
					new OleDbParameter("@content", OleDbType.VarChar,0),
					new OleDbParameter("@publishtime", OleDbType.Date),
					new OleDbParameter("@publisher", OleDbType.VarChar,50)};
			parameters[0].Value = model.title_id;
			parameters[1].Value = model.type_id;
			parameters[2].Value = model.title_name;
			parameters[3].Value = model.content;
			parameters[4].Value = model.publishtime;
			parameters[5].Value = model.publisher;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_News model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_News set ");
			// title_id is left out of the set list because it selects the row. Every other column
			// is overwritten from the model.
			strSql.Append("type_id=@type_id,");
			strSql.Append("title_name=@title_name,");
			strSql.Append("content=@content,");
			strSql.Append("publishtime=@publishtime,");
			strSql.Append("publisher=@publisher");
			strSql.Append(" where title_id=@title_id ");
			// @title_id is last to match its placeholder in the where clause. Every other
			// parameter therefore sits one index lower than in Add, for example @type_id at 0
			// instead of 1.
			OleDbParameter[] parameters = {
					new OleDbParameter("@type_id", OleDbType.Integer,4),
					new OleDbParameter("@title_name", OleDbType.VarChar,100),
					new OleDbParameter("@content", OleDbType.VarChar,0),
					new OleDbParameter("@publishtime", OleDbType.Date),
					new OleDbParameter("@publisher", OleDbType.VarChar,50),
					new OleDbParameter("@title_id", OleDbType.Integer,4)};
			parameters[0].Value = model.type_id;
			parameters[1].Value = model.title_name;
			parameters[2].Value = model.content;
			parameters[3].Value = model.publishtime;
			parameters[4].Value = model.publisher;
			parameters[5].Value = model.title_id;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int title_id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_News ");
			strSql.Append(" where title_id=@title_id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@title_id", OleDbType.Integer,4)			};
			parameters[0].Value = title_id;

			// A title_id with no row deletes nothing.
			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_News GetModel(int title_id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select title_id,type_id,title_name,content,publishtime,publisher from T_News ");
			strSql.Append(" where title_id=@title_id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@title_id", OleDbType.Integer,4)			};
			parameters[0].Value = title_id;

			_welriLio_Base.Model.T_News model=new _welriLio_Base.Model.T_News();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			// Only Rows[0] is mapped, and null is returned below when nothing matches.
			if(ds.Tables[0].Rows.Count>0)
			{
				// The numeric and date columns are parsed only when non-empty, so a NULL, read as
				// "" from DBNull, keeps the model's default.
				if(ds.Tables[0].Rows[0]["title_id"].ToString()!="")
				{
					model.title_id=int.Parse(ds.Tables[0].Rows[0]["title_id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["type_id"].ToString()!="")
				{
					model.type_id=int.Parse(ds.Tables[0].Rows[0]["type_id"].ToString());
				}
				model.title_name=ds.Tables[0].Rows[0]["title_name"].ToString();
				// content and the other text columns are copied as strings, so a NULL becomes "".
				model.content=ds.Tables[0].Rows[0]["content"].ToString();
				if(ds.Tables[0].Rows[0]["publishtime"].ToString()!="")
				{
					model.publishtime=DateTime.Parse(ds.Tables[0].Rows[0]["publishtime"].ToString());
				}
				model.publisher=ds.Tables[0].Rows[0]["publisher"].ToString();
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
			strSql.Append("select title_id,type_id,title_name,content,publishtime,publisher ");
			strSql.Append(" FROM T_News ");
			// A null strWhere throws on Trim, and a blank one returns all rows. Otherwise the text
			// is appended raw, for example "type_id=2" gives "... FROM T_News  where type_id=2".
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperOleDb.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
