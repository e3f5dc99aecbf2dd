/*
 * Reads and writes rows of the T_message table over OleDb, keyed by the integer id, with eight
 * further columns: bh, msg, mark, type, addtime, addren, ip and Reason. Add and Update bind all
 * nine model values as OleDbParameter objects in column order and send them, with SQL built in a
 * StringBuilder, to the static DbHelperOleDb helper. GetModel maps the first matching row onto a
 * Model.T_message, and GetList returns a DataSet for a caller-written filter. The class holds no
 * fields, so calls can come in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_message
	/// </summary>
	public class T_message
	{
		public T_message()
		{}
		#region  BasicMethod


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_message model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_message(");
			// The insert supplies id from the model along with the other eight columns.
			strSql.Append("id,bh,msg,mark,type,addtime,addren,ip,Reason)");
			strSql.Append(" values (");
			strSql.Append("@id,@bh,@msg,@mark,@type,@addtime,@addren,@ip,@Reason)");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@bh", OleDbType.VarChar,20),
					new OleDbParameter("@msg", OleDbType.VarChar,0),
					new OleDbParameter("@mark", OleDbType.VarChar,10),
					new OleDbParameter("@type", OleDbType.VarChar,20),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@addren", OleDbType.VarChar,20),
					new OleDbParameter("@ip", OleDbType.VarChar,50),
					new OleDbParameter("@Reason", OleDbType.VarChar,255)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.bh;
			parameters[2].Value = model.msg;
			parameters[3].Value = model.mark;
			parameters[4].Value = model.type;
			parameters[5].Value = model.addtime;
			parameters[6].Value = model.addren;
			parameters[7].Value = model.ip;
			parameters[8].Value = model.Reason;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_message model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_message set ");
			// The update rewrites all nine columns, including id, from the model.
			strSql.Append("id=@id,");
			strSql.Append("bh=@bh,");
			strSql.Append("msg=@msg,");
			strSql.Append("mark=@mark,");
			strSql.Append("type=@type,");
			strSql.Append("addtime=@addtime,");
			strSql.Append("addren=@addren,");
			strSql.Append("ip=@ip,");
			strSql.Append("Reason=@Reason");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@bh", OleDbType.VarChar,20),
					new OleDbParameter("@msg", OleDbType.VarChar,0),
					new OleDbParameter("@mark", OleDbType.VarChar,10),
					new OleDbParameter("@type", OleDbType.VarChar,20),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@addren", OleDbType.VarChar,20),
					new OleDbParameter("@ip", OleDbType.VarChar,50),
					new OleDbParameter("@Reason", OleDbType.VarChar,255)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.bh;
			parameters[2].Value = model.msg;
			parameters[3].Value = model.mark;
			parameters[4].Value = model.type;
			parameters[5].Value = model.addtime;
			parameters[6].Value = model.addren;
			parameters[7].Value = model.ip;
			parameters[8].Value = model.Reason;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_message ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_message GetModel(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,bh,msg,mark,type,addtime,addren,ip,Reason from T_message ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			_welriLio_Base.Model.T_message model=new _welriLio_Base.Model.T_message();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			// An unknown id gives null; otherwise only the first returned row is mapped.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database null becomes an empty string through ToString, so the check keeps the
				// model's default id instead of int.Parse throwing.
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				model.bh=ds.Tables[0].Rows[0]["bh"].ToString();
				// Text columns are copied through ToString, so a null msg, mark, type, addren, ip
				// or Reason arrives as an empty string.
				model.msg=ds.Tables[0].Rows[0]["msg"].ToString();
				model.mark=ds.Tables[0].Rows[0]["mark"].ToString();
				model.type=ds.Tables[0].Rows[0]["type"].ToString();
				// addtime is parsed only when it is present. Its text comes from ToString and is
				// read back by DateTime.Parse, both under the current culture.
				if(ds.Tables[0].Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
				}
				model.addren=ds.Tables[0].Rows[0]["addren"].ToString();
				model.ip=ds.Tables[0].Rows[0]["ip"].ToString();
				model.Reason=ds.Tables[0].Rows[0]["Reason"].ToString();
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
			strSql.Append("select id,bh,msg,mark,type,addtime,addren,ip,Reason ");
			strSql.Append(" FROM T_message ");
			// A blank filter returns every message, a null filter throws at Trim, and any other
			// text is appended after " where " exactly as written.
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
