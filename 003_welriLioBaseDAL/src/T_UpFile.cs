/*
 * Stores and reads T_UpFile rows keyed by the integer id, moving each column between the T_UpFile
 * model and OleDb parameters that DbHelperOleDb executes. Add writes id explicitly along with the
 * other six columns. Update rewrites all six for the row whose id matches. GetModel rebuilds one
 * model from the first matching row, or returns null when none matches.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_UpFile
	/// </summary>
	public class T_UpFile
	{
		public T_UpFile()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_UpFile model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_UpFile(");
			// CHECK is an SQL keyword, so the column name is bracketed to let the statement parse.
			strSql.Append("id,FileFrom,reason,filename,addtime,addren,[check])");
			strSql.Append(" values (");
			strSql.Append("@id,@FileFrom,@reason,@filename,@addtime,@addren,@check)");
			// Parameters are bound by position under OleDb, so the order here follows the column
			// list above, with id first.
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@FileFrom", OleDbType.VarChar,255),
					new OleDbParameter("@reason", OleDbType.VarChar,255),
					new OleDbParameter("@filename", OleDbType.VarChar,255),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@addren", OleDbType.VarChar,20),
					new OleDbParameter("@check", OleDbType.VarChar,20)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.FileFrom;
			parameters[2].Value = model.reason;
			parameters[3].Value = model.filename;
			parameters[4].Value = model.addtime;
			parameters[5].Value = model.addren;
			parameters[6].Value = model.check;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_UpFile model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_UpFile set ");
			strSql.Append("FileFrom=@FileFrom,");
			strSql.Append("reason=@reason,");
			strSql.Append("filename=@filename,");
			strSql.Append("addtime=@addtime,");
			strSql.Append("addren=@addren,");
			strSql.Append("[check]=@check");
			strSql.Append(" where id=@id ");
			// id moves to the end here to match the where clause, which holds the last placeholder
			// in the update statement.
			OleDbParameter[] parameters = {
					new OleDbParameter("@FileFrom", OleDbType.VarChar,255),
					new OleDbParameter("@reason", OleDbType.VarChar,255),
					new OleDbParameter("@filename", OleDbType.VarChar,255),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@addren", OleDbType.VarChar,20),
					new OleDbParameter("@check", OleDbType.VarChar,20),
					new OleDbParameter("@id", OleDbType.Integer,4)};
			parameters[0].Value = model.FileFrom;
			parameters[1].Value = model.reason;
			parameters[2].Value = model.filename;
			parameters[3].Value = model.addtime;
			parameters[4].Value = model.addren;
			parameters[5].Value = model.check;
			parameters[6].Value = model.id;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_UpFile GetModel(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,FileFrom,reason,filename,addtime,addren,[check] from T_UpFile ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			_welriLio_Base.Model.T_UpFile model=new _welriLio_Base.Model.T_UpFile();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				model.FileFrom=ds.Tables[0].Rows[0]["FileFrom"].ToString();
				model.reason=ds.Tables[0].Rows[0]["reason"].ToString();
				model.filename=ds.Tables[0].Rows[0]["filename"].ToString();
				// Dates make a round trip through text: ToString formats the stored value and
				// DateTime.Parse reads it back using the current culture. A NULL addtime gives an
				// empty string, so the field keeps its default.
				if(ds.Tables[0].Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
				}
				model.addren=ds.Tables[0].Rows[0]["addren"].ToString();
				// The DataRow lookup uses the plain name check. Brackets are needed only inside
				// the SQL text.
				model.check=ds.Tables[0].Rows[0]["check"].ToString();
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
