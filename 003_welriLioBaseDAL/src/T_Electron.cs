/*
 * Reads and writes rows of the T_Electron table over OleDb, keyed by the Electron text column,
 * with six columns: id, chargetype, Electron, DayOrIntegral, EndTime and Use. Add and Update each
 * bind all six values as OleDbParameter objects and pass them, with SQL built in a StringBuilder,
 * to the static DbHelperOleDb helper. GetModel turns one matching row into a Model.T_Electron,
 * parsing the numeric and date columns only when they are not empty. GetList returns a DataSet
 * filtered by caller-written text, and the class holds no state between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_Electron
	/// </summary>
	public class T_Electron
	{
		public T_Electron()
		{}
		#region  BasicMethod



		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string Electron)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_Electron");
			strSql.Append(" where Electron=@Electron ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Electron", OleDbType.VarChar,50)			};
			parameters[0].Value = Electron;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_Electron model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Electron(");
			// Unlike T_Class, the insert supplies id explicitly from the model along with the
			// other five columns.
			strSql.Append("id,chargetype,Electron,DayOrIntegral,EndTime,Use)");
			strSql.Append(" values (");
			strSql.Append("@id,@chargetype,@Electron,@DayOrIntegral,@EndTime,@Use)");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@chargetype", OleDbType.VarChar,50),
					new OleDbParameter("@Electron", OleDbType.VarChar,30),
					new OleDbParameter("@DayOrIntegral", OleDbType.Double),
					new OleDbParameter("@EndTime", OleDbType.Date),
					new OleDbParameter("@Use", OleDbType.Integer,4)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.chargetype;
			parameters[2].Value = model.Electron;
			parameters[3].Value = model.DayOrIntegral;
			parameters[4].Value = model.EndTime;
			parameters[5].Value = model.Use;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_Electron model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Electron set ");
			// The update rewrites every column, including id and Electron itself, from the model's
			// current values.
			strSql.Append("id=@id,");
			strSql.Append("chargetype=@chargetype,");
			strSql.Append("Electron=@Electron,");
			strSql.Append("DayOrIntegral=@DayOrIntegral,");
			strSql.Append("EndTime=@EndTime,");
			strSql.Append("Use=@Use");
			strSql.Append(" where Electron=@Electron ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@chargetype", OleDbType.VarChar,50),
					new OleDbParameter("@Electron", OleDbType.VarChar,30),
					new OleDbParameter("@DayOrIntegral", OleDbType.Double),
					new OleDbParameter("@EndTime", OleDbType.Date),
					new OleDbParameter("@Use", OleDbType.Integer,4)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.chargetype;
			parameters[2].Value = model.Electron;
			parameters[3].Value = model.DayOrIntegral;
			parameters[4].Value = model.EndTime;
			parameters[5].Value = model.Use;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string Electron)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Electron ");
			strSql.Append(" where Electron=@Electron ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Electron", OleDbType.VarChar,50)			};
			parameters[0].Value = Electron;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_Electron GetModel(string Electron)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,chargetype,Electron,DayOrIntegral,EndTime,Use from T_Electron ");
			strSql.Append(" where Electron=@Electron ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Electron", OleDbType.VarChar,50)			};
			parameters[0].Value = Electron;

			_welriLio_Base.Model.T_Electron model=new _welriLio_Base.Model.T_Electron();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			// No matching Electron gives null; with several matches, only the first row is used.
			if(ds.Tables[0].Rows.Count>0)
			{
				// Each typed column goes through the same guard: a database null reads as an empty
				// string, so the parse is skipped and the model keeps its default value for that
				// field.
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				model.chargetype=ds.Tables[0].Rows[0]["chargetype"].ToString();
				model.Electron=ds.Tables[0].Rows[0]["Electron"].ToString();
				if(ds.Tables[0].Rows[0]["DayOrIntegral"].ToString()!="")
				{
					// float.Parse reads the text that ToString produced; both use the current
					// culture, so a stored 2.5 comes back as 2.5 within the same culture.
					model.DayOrIntegral=float.Parse(ds.Tables[0].Rows[0]["DayOrIntegral"].ToString());
				}
				if(ds.Tables[0].Rows[0]["EndTime"].ToString()!="")
				{
					// EndTime is rebuilt from its own string form, so the text produced by
					// ToString has to be readable by DateTime.Parse under the same culture.
					model.EndTime=DateTime.Parse(ds.Tables[0].Rows[0]["EndTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Use"].ToString()!="")
				{
					model.Use=int.Parse(ds.Tables[0].Rows[0]["Use"].ToString());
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
			strSql.Append("select id,chargetype,Electron,DayOrIntegral,EndTime,Use ");
			strSql.Append(" FROM T_Electron ");
			// A blank filter returns every row, a null filter throws at Trim, and other text is
			// appended after " where " unchanged.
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
