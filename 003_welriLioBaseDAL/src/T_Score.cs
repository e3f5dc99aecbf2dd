/*
 * Reads and writes the 25-column T_Score table as _welriLio_Base.Model.T_Score objects through
 * DbHelperOleDb, keyed by id. Most columns come in pairs, such as fill_id and fill_user or
 * single_id and single_user, and are carried as strings. score, score_simple and testcount are
 * bound as Double, examcount as Integer and addtime as Date. Every method builds SQL in a
 * StringBuilder and binds OleDbParameter arrays by position, so each array must list its values in
 * exactly the order the SQL names them. GetList returns the full column set in a DataSet.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_Score
	/// </summary>
	public class T_Score
	{
		public T_Score()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			// The matching-row count for id is passed to DbHelperOleDb.Exists, which returns the
			// bool.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_Score");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_Score model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Score(");
			// The column order is not grouped by pair. multi_user comes second but multi_id comes
			// last, and the parameter array and value assignments must repeat this exact order.
			strSql.Append("id,multi_user,fill_id,fill_user,read_id,read_user,cloze_id,cloze_user,simple_id,simple_user,score,bh,score_simple,testcount,addtime,reason,paperbh,papername,dbname,examcount,truefalse_id,truefalse_user,single_id,single_user,multi_id)");
			strSql.Append(" values (");
			strSql.Append("@id,@multi_user,@fill_id,@fill_user,@read_id,@read_user,@cloze_id,@cloze_user,@simple_id,@simple_user,@score,@bh,@score_simple,@testcount,@addtime,@reason,@paperbh,@papername,@dbname,@examcount,@truefalse_id,@truefalse_user,@single_id,@single_user,@multi_id)");
			// All 25 entries must line up with the 25 placeholders above, because OLE DB binds by
			// position. Inserting a new column in the middle of the SQL means inserting its
			// parameter and shifting every later index.
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@multi_user", OleDbType.VarChar,0),
					new OleDbParameter("@fill_id", OleDbType.VarChar,0),
					new OleDbParameter("@fill_user", OleDbType.VarChar,0),
					new OleDbParameter("@read_id", OleDbType.VarChar,0),
					new OleDbParameter("@read_user", OleDbType.VarChar,0),
					new OleDbParameter("@cloze_id", OleDbType.VarChar,0),
					new OleDbParameter("@cloze_user", OleDbType.VarChar,0),
					new OleDbParameter("@simple_id", OleDbType.VarChar,0),
					new OleDbParameter("@simple_user", OleDbType.VarChar,0),
					new OleDbParameter("@score", OleDbType.Double),
					new OleDbParameter("@bh", OleDbType.VarChar,20),
					new OleDbParameter("@score_simple", OleDbType.Double),
					new OleDbParameter("@testcount", OleDbType.Double),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@reason", OleDbType.VarChar,255),
					new OleDbParameter("@paperbh", OleDbType.VarChar,20),
					new OleDbParameter("@papername", OleDbType.VarChar,255),
					new OleDbParameter("@dbname", OleDbType.VarChar,50),
					new OleDbParameter("@examcount", OleDbType.Integer,4),
					new OleDbParameter("@truefalse_id", OleDbType.VarChar,0),
					new OleDbParameter("@truefalse_user", OleDbType.VarChar,0),
					new OleDbParameter("@single_id", OleDbType.VarChar,0),
					new OleDbParameter("@single_user", OleDbType.VarChar,0),
					new OleDbParameter("@multi_id", OleDbType.VarChar,0)};
			// Each index matches its placeholder. For example, parameters[10] is score and
			// parameters[24] is multi_id. The caller supplies id.
			parameters[0].Value = model.id;
			parameters[1].Value = model.multi_user;
			parameters[2].Value = model.fill_id;
			parameters[3].Value = model.fill_user;
			parameters[4].Value = model.read_id;
			parameters[5].Value = model.read_user;
			parameters[6].Value = model.cloze_id;
			parameters[7].Value = model.cloze_user;
			parameters[8].Value = model.simple_id;
			parameters[9].Value = model.simple_user;
			parameters[10].Value = model.score;
			parameters[11].Value = model.bh;
			parameters[12].Value = model.score_simple;
			parameters[13].Value = model.testcount;
			parameters[14].Value = model.addtime;
			parameters[15].Value = model.reason;
			parameters[16].Value = model.paperbh;
			parameters[17].Value = model.papername;
			parameters[18].Value = model.dbname;
			parameters[19].Value = model.examcount;
			parameters[20].Value = model.truefalse_id;
			parameters[21].Value = model.truefalse_user;
			parameters[22].Value = model.single_id;
			parameters[23].Value = model.single_user;
			parameters[24].Value = model.multi_id;

			// The value returned by ExecuteSql is not used.
			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_Score model)
		{
			StringBuilder strSql=new StringBuilder();
			// Every column except id is rewritten from the model, so model fields left at their
			// defaults overwrite the stored values.
			strSql.Append("update T_Score set ");
			strSql.Append("multi_user=@multi_user,");
			strSql.Append("fill_id=@fill_id,");
			strSql.Append("fill_user=@fill_user,");
			strSql.Append("read_id=@read_id,");
			strSql.Append("read_user=@read_user,");
			strSql.Append("cloze_id=@cloze_id,");
			strSql.Append("cloze_user=@cloze_user,");
			strSql.Append("simple_id=@simple_id,");
			strSql.Append("simple_user=@simple_user,");
			strSql.Append("score=@score,");
			strSql.Append("bh=@bh,");
			strSql.Append("score_simple=@score_simple,");
			strSql.Append("testcount=@testcount,");
			strSql.Append("addtime=@addtime,");
			strSql.Append("reason=@reason,");
			strSql.Append("paperbh=@paperbh,");
			strSql.Append("papername=@papername,");
			strSql.Append("dbname=@dbname,");
			strSql.Append("examcount=@examcount,");
			strSql.Append("truefalse_id=@truefalse_id,");
			strSql.Append("truefalse_user=@truefalse_user,");
			strSql.Append("single_id=@single_id,");
			strSql.Append("single_user=@single_user,");
			strSql.Append("multi_id=@multi_id");
			strSql.Append(" where id=@id ");
			// @id moves from first to last to match the where clause, so every other parameter
			// sits one index lower than in Add. For example, multi_user moves from index 1 to 0,
			// and multi_id from 24 to 23.
			OleDbParameter[] parameters = {
					new OleDbParameter("@multi_user", OleDbType.VarChar,0),
					new OleDbParameter("@fill_id", OleDbType.VarChar,0),
					new OleDbParameter("@fill_user", OleDbType.VarChar,0),
					new OleDbParameter("@read_id", OleDbType.VarChar,0),
					new OleDbParameter("@read_user", OleDbType.VarChar,0),
					new OleDbParameter("@cloze_id", OleDbType.VarChar,0),
					new OleDbParameter("@cloze_user", OleDbType.VarChar,0),
					new OleDbParameter("@simple_id", OleDbType.VarChar,0),
					new OleDbParameter("@simple_user", OleDbType.VarChar,0),
					new OleDbParameter("@score", OleDbType.Double),
					new OleDbParameter("@bh", OleDbType.VarChar,20),
					new OleDbParameter("@score_simple", OleDbType.Double),
					new OleDbParameter("@testcount", OleDbType.Double),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@reason", OleDbType.VarChar,255),
					new OleDbParameter("@paperbh", OleDbType.VarChar,20),
					new OleDbParameter("@papername", OleDbType.VarChar,255),
					new OleDbParameter("@dbname", OleDbType.VarChar,50),
					new OleDbParameter("@examcount", OleDbType.Integer,4),
					new OleDbParameter("@truefalse_id", OleDbType.VarChar,0),
					new OleDbParameter("@truefalse_user", OleDbType.VarChar,0),
					new OleDbParameter("@single_id", OleDbType.VarChar,0),
					new OleDbParameter("@single_user", OleDbType.VarChar,0),
					new OleDbParameter("@multi_id", OleDbType.VarChar,0),
					new OleDbParameter("@id", OleDbType.Integer,4)};
			// These assignments must follow the shifted indexes of the Update array, not those
			// used in Add.
			parameters[0].Value = model.multi_user;
			parameters[1].Value = model.fill_id;
			parameters[2].Value = model.fill_user;
			parameters[3].Value = model.read_id;
			parameters[4].Value = model.read_user;
			parameters[5].Value = model.cloze_id;
			parameters[6].Value = model.cloze_user;
			parameters[7].Value = model.simple_id;
			parameters[8].Value = model.simple_user;
			parameters[9].Value = model.score;
			parameters[10].Value = model.bh;
			parameters[11].Value = model.score_simple;
			parameters[12].Value = model.testcount;
			parameters[13].Value = model.addtime;
			parameters[14].Value = model.reason;
			parameters[15].Value = model.paperbh;
			parameters[16].Value = model.papername;
			parameters[17].Value = model.dbname;
			parameters[18].Value = model.examcount;
			parameters[19].Value = model.truefalse_id;
			parameters[20].Value = model.truefalse_user;
			parameters[21].Value = model.single_id;
			parameters[22].Value = model.single_user;
			parameters[23].Value = model.multi_id;
			// The id at index 24 fills the where clause, so a row is changed only if this id
			// exists.
			parameters[24].Value = model.id;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Score ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			// Deleting an id that is absent removes nothing.
			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_Score GetModel(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,multi_user,fill_id,fill_user,read_id,read_user,cloze_id,cloze_user,simple_id,simple_user,score,bh,score_simple,testcount,addtime,reason,paperbh,papername,dbname,examcount,truefalse_id,truefalse_user,single_id,single_user,multi_id from T_Score ");
			strSql.Append(" where id=@id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			// The model is returned only when a row is found, and null otherwise.
			_welriLio_Base.Model.T_Score model=new _welriLio_Base.Model.T_Score();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			// Only the first row is read.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A NULL id reads as "" from DBNull.ToString(), so the check keeps the model's
				// default instead of letting int.Parse throw.
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				// The paired string columns are copied directly, so each NULL becomes "" rather
				// than null.
				model.multi_user=ds.Tables[0].Rows[0]["multi_user"].ToString();
				model.fill_id=ds.Tables[0].Rows[0]["fill_id"].ToString();
				model.fill_user=ds.Tables[0].Rows[0]["fill_user"].ToString();
				model.read_id=ds.Tables[0].Rows[0]["read_id"].ToString();
				model.read_user=ds.Tables[0].Rows[0]["read_user"].ToString();
				model.cloze_id=ds.Tables[0].Rows[0]["cloze_id"].ToString();
				model.cloze_user=ds.Tables[0].Rows[0]["cloze_user"].ToString();
				model.simple_id=ds.Tables[0].Rows[0]["simple_id"].ToString();
				model.simple_user=ds.Tables[0].Rows[0]["simple_user"].ToString();
				// score is written as Double but read back by parsing its text with float.Parse,
				// and only when the text is non-empty.
				if(ds.Tables[0].Rows[0]["score"].ToString()!="")
				{
					model.score=float.Parse(ds.Tables[0].Rows[0]["score"].ToString());
				}
				model.bh=ds.Tables[0].Rows[0]["bh"].ToString();
				if(ds.Tables[0].Rows[0]["score_simple"].ToString()!="")
				{
					model.score_simple=float.Parse(ds.Tables[0].Rows[0]["score_simple"].ToString());
				}
				// testcount is also written as Double and parsed with float.Parse. A NULL leaves
				// the default.
				if(ds.Tables[0].Rows[0]["testcount"].ToString()!="")
				{
					model.testcount=float.Parse(ds.Tables[0].Rows[0]["testcount"].ToString());
				}
				if(ds.Tables[0].Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
				}
				model.reason=ds.Tables[0].Rows[0]["reason"].ToString();
				model.paperbh=ds.Tables[0].Rows[0]["paperbh"].ToString();
				model.papername=ds.Tables[0].Rows[0]["papername"].ToString();
				model.dbname=ds.Tables[0].Rows[0]["dbname"].ToString();
				// examcount is parsed with int.Parse because it is bound as a four-byte Integer on
				// write.
				if(ds.Tables[0].Rows[0]["examcount"].ToString()!="")
				{
					model.examcount=int.Parse(ds.Tables[0].Rows[0]["examcount"].ToString());
				}
				model.truefalse_id=ds.Tables[0].Rows[0]["truefalse_id"].ToString();
				model.truefalse_user=ds.Tables[0].Rows[0]["truefalse_user"].ToString();
				model.single_id=ds.Tables[0].Rows[0]["single_id"].ToString();
				model.single_user=ds.Tables[0].Rows[0]["single_user"].ToString();
				model.multi_id=ds.Tables[0].Rows[0]["multi_id"].ToString();
				return model;
			}
			else
			{
				// null tells the caller that no row has this id.
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,multi_user,fill_id,fill_user,read_id,read_user,cloze_id,cloze_user,simple_id,simple_user,score,bh,score_simple,testcount,addtime,reason,paperbh,papername,dbname,examcount,truefalse_id,truefalse_user,single_id,single_user,multi_id ");
			strSql.Append(" FROM T_Score ");
			// strWhere must be non-null because Trim is called on it. Blank text selects all rows,
			// and any other text is appended after " where " as raw SQL.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The filter is part of the SQL text, so Query runs without parameters.
			return DbHelperOleDb.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
