/*
 * Reads and writes rows of the T_Guest table through the static DbHelperOleDb helper, converting
 * between table rows and _welriLio_Base.Model.T_Guest objects. Each method builds its SQL in a
 * StringBuilder and pairs it with an OleDbParameter array filled from the id argument or the
 * model's properties. It then hands both to the helper in one call. No state is kept between
 * calls, so the methods can be called in any order. Exists or GetModel can be called before Update
 * or Delete to see whether a row with that id is present.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
using _welriLio_Base.Model;
namespace _welriLio_Base.DAL
{
	 	//T_Guest
		
		public class T_Guest
	{
   		     

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			// Counts the rows whose id matches; the true/false answer is whatever
			// DbHelperOleDb.Exists makes of that count.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_Guest");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_Guest model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Guest(");
			strSql.Append("id,title,content,addren,addtime,ip,reply,replyTime,replyRen)");
			strSql.Append(" values (");
			strSql.Append("@id,@title,@content,@addren,@addtime,@ip,@reply,@replyTime,@replyRen)");
			// OleDb fills placeholders by position rather than by name, so this array must stay in
			// the same order as the column list above. Moving one entry shifts every later value
			// into the wrong column.
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@title", OleDbType.VarChar,200),
					new OleDbParameter("@content", OleDbType.VarChar,0),
					new OleDbParameter("@addren", OleDbType.VarChar,20),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@ip", OleDbType.VarChar,50),
					new OleDbParameter("@reply", OleDbType.VarChar,0),
					new OleDbParameter("@replyTime", OleDbType.Date),
					new OleDbParameter("@replyRen", OleDbType.VarChar,20)};
			// id is inserted from the model as given; this method does not generate it.
			parameters[0].Value = model.id;
			parameters[1].Value = model.title;
			parameters[2].Value = model.content;
			parameters[3].Value = model.addren;
			parameters[4].Value = model.addtime;
			parameters[5].Value = model.ip;
			parameters[6].Value = model.reply;
			parameters[7].Value = model.replyTime;
			parameters[8].Value = model.replyRen;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_Guest model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Guest set ");
			strSql.Append("id=@id,");
			strSql.Append("title=@title,");
			strSql.Append("content=@content,");
			strSql.Append("addren=@addren,");
			strSql.Append("addtime=@addtime,");
			strSql.Append("ip=@ip,");
			strSql.Append("reply=@reply,");
			strSql.Append("replyTime=@replyTime,");
			strSql.Append("replyRen=@replyRen");
			strSql.Append(" where id=@id ");
			// Every column is overwritten from the model, so properties left unset replace the
			// stored values. Load the row with GetModel first when only some fields should change.
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@title", OleDbType.VarChar,200),
					new OleDbParameter("@content", OleDbType.VarChar,0),
					new OleDbParameter("@addren", OleDbType.VarChar,20),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@ip", OleDbType.VarChar,50),
					new OleDbParameter("@reply", OleDbType.VarChar,0),
					new OleDbParameter("@replyTime", OleDbType.Date),
					new OleDbParameter("@replyRen", OleDbType.VarChar,20)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.title;
			parameters[2].Value = model.content;
			parameters[3].Value = model.addren;
			parameters[4].Value = model.addtime;
			parameters[5].Value = model.ip;
			parameters[6].Value = model.reply;
			parameters[7].Value = model.replyTime;
			parameters[8].Value = model.replyRen;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			
			// If no row has this id, the DELETE affects nothing, and because the helper's return
			// value is dropped the caller cannot tell.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Guest ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_Guest GetModel(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,title,content,addren,addtime,ip,reply,replyTime,replyRen from T_Guest ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;


			// The model is created before the query but returned only when a row comes back. With
			// no match the method returns null, which callers must check for.
			_welriLio_Base.Model.T_Guest model=new _welriLio_Base.Model.T_Guest();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// DBNull.ToString() yields an empty string, so this check skips int.Parse for a
				// NULL column and leaves the model's default in place.
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				// Text columns need no check, because a NULL column becomes an empty string here,
				// so these fields never receive null from the database.
				model.title=ds.Tables[0].Rows[0]["title"].ToString();
				model.content=ds.Tables[0].Rows[0]["content"].ToString();
				model.addren=ds.Tables[0].Rows[0]["addren"].ToString();
				// Dates round-trip through their string form and DateTime.Parse, which relies on
				// the current culture reading back its own output. A NULL date keeps the model's
				// default.
				if(ds.Tables[0].Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
				}
				model.ip=ds.Tables[0].Rows[0]["ip"].ToString();
				model.reply=ds.Tables[0].Rows[0]["reply"].ToString();
				if(ds.Tables[0].Rows[0]["replyTime"].ToString()!="")
				{
					model.replyTime=DateTime.Parse(ds.Tables[0].Rows[0]["replyTime"].ToString());
				}
				model.replyRen=ds.Tables[0].Rows[0]["replyRen"].ToString();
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
			strSql.Append("select id,title,content,addren,addtime,ip,reply,replyTime,replyRen ");
			strSql.Append(" FROM T_Guest ");
			// Trim throws on a null strWhere, so pass an empty string to list every row. Non-blank
			// text is appended verbatim as the condition; for example, "addren='x'" yields "...
			// FROM T_Guest  where addren='x'".
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperOleDb.Query(strSql.ToString());
		}

	}
}
