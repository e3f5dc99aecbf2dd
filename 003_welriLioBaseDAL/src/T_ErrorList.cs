/*
 * Inserts, updates and reads single rows of T_ErrorList as _welriLio_Base.Model.T_ErrorList
 * objects, keyed by id. SQL is built in a StringBuilder and run through DbHelperOleDb with
 * OleDbParameter arrays that bind by position. The check column is a reserved word in SQL, so it
 * is wrapped in square brackets wherever it is named in SQL text.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_ErrorList
	/// </summary>
	public class T_ErrorList
	{
		public T_ErrorList()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_ErrorList model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_ErrorList(");
			// [check] needs brackets because CHECK is an SQL keyword. The placeholder @check is a
			// parameter name and needs none.
			strSql.Append("id,bh,questionID,tablename,dbname,Msg,addtime,[check])");
			strSql.Append(" values (");
			strSql.Append("@id,@bh,@questionID,@tablename,@dbname,@Msg,@addtime,@check)");
			// The eight entries follow the column order above, because OLE DB ignores the names
			// and binds by position.
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@bh", OleDbType.VarChar,20),
					new OleDbParameter("@questionID", OleDbType.Integer,4),
					new OleDbParameter("@tablename", OleDbType.VarChar,50),
					new OleDbParameter("@dbname", OleDbType.VarChar,50),
					new OleDbParameter("@Msg", OleDbType.VarChar,1000),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@check", OleDbType.VarChar,20)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.bh;
			parameters[2].Value = model.questionID;
			parameters[3].Value = model.tablename;
			parameters[4].Value = model.dbname;
			parameters[5].Value = model.Msg;
			parameters[6].Value = model.addtime;
			parameters[7].Value = model.check;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_ErrorList model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_ErrorList set ");
			strSql.Append("bh=@bh,");
			strSql.Append("questionID=@questionID,");
			strSql.Append("tablename=@tablename,");
			strSql.Append("dbname=@dbname,");
			strSql.Append("Msg=@Msg,");
			strSql.Append("addtime=@addtime,");
			// The bracketing must be kept here too, or the keyword would break the update
			// statement.
			strSql.Append("[check]=@check");
			strSql.Append(" where id=@id ");
			// @id is moved to the end to match its placeholder in the where clause. Every other
			// parameter therefore sits one index lower than in Add, for example @bh at 0 instead
			// of 1.
			OleDbParameter[] parameters = {
					new OleDbParameter("@bh", OleDbType.VarChar,20),
					new OleDbParameter("@questionID", OleDbType.Integer,4),
					new OleDbParameter("@tablename", OleDbType.VarChar,50),
					new OleDbParameter("@dbname", OleDbType.VarChar,50),
					new OleDbParameter("@Msg", OleDbType.VarChar,1000),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@check", OleDbType.VarChar,20),
					new OleDbParameter("@id", OleDbType.Integer,4)};
			parameters[0].Value = model.bh;
			parameters[1].Value = model.questionID;
			parameters[2].Value = model.tablename;
			parameters[3].Value = model.dbname;
			parameters[4].Value = model.Msg;
			parameters[5].Value = model.addtime;
			parameters[6].Value = model.check;
			parameters[7].Value = model.id;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_ErrorList GetModel(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,bh,questionID,tablename,dbname,Msg,addtime,[check] from T_ErrorList ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			_welriLio_Base.Model.T_ErrorList model=new _welriLio_Base.Model.T_ErrorList();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				model.bh=ds.Tables[0].Rows[0]["bh"].ToString();
				// questionID is parsed only when non-empty, so a NULL leaves the model's default.
				if(ds.Tables[0].Rows[0]["questionID"].ToString()!="")
				{
					model.questionID=int.Parse(ds.Tables[0].Rows[0]["questionID"].ToString());
				}
				model.tablename=ds.Tables[0].Rows[0]["tablename"].ToString();
				model.dbname=ds.Tables[0].Rows[0]["dbname"].ToString();
				model.Msg=ds.Tables[0].Rows[0]["Msg"].ToString();
				if(ds.Tables[0].Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
				}
				// The DataRow column name has no brackets. The brackets belong to the SQL text
				// only, and the result column is named check.
				model.check=ds.Tables[0].Rows[0]["check"].ToString();
				return model;
			}
			else
			{
				// null means no row has this id.
				return null;
			}
		}

		#endregion  BasicMethod
	}
}
