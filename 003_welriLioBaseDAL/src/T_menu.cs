/*
 * Reads and writes rows of the T_menu table through the same OLE DB helper, using the English
 * column as the key for Exists, Update, Delete and GetModel. Each method builds SQL in a
 * StringBuilder, binds an OleDbParameter array that follows the placeholder order, and passes both
 * to Maticsoft.DBUtility.DbHelperOleDb. Add writes 15 columns but not id, which is only read back
 * by GetModel and GetList. The class holds no state. Add itself does not check for an existing
 * English value, so callers can use Exists first to avoid a second row with the same key.
 */
using System.Data;

namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_menu
	/// </summary>
	public class T_menu
	{
		public T_menu()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string English)
		{
			// Counts the rows with the given English value. The bool returned comes from
			// DbHelperOleDb.Exists run on this count query.
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("select count(1) from T_menu");
			strSql.Append(" where English=@English ");
			System.Data.OleDb.OleDbParameter[] parameters = {
					new System.Data.OleDb.OleDbParameter("@English", System.Data.OleDb.OleDbType.VarChar,50)			};
			parameters[0].Value = English;

			return Maticsoft.DBUtility.DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_menu model)
		{
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("insert into T_menu(");
			// Level is in square brackets so the database reads it as a column name. The
			// placeholder @Level needs no brackets.
			strSql.Append("target,Add1,Add2,Add3,Add4,Add5,Add6,ShowSort,English,Chinese,[Level],TopLevel,Filename,Use,Outspread)");
			strSql.Append(" values (");
			strSql.Append("@target,@Add1,@Add2,@Add3,@Add4,@Add5,@Add6,@ShowSort,@English,@Chinese,@Level,@TopLevel,@Filename,@Use,@Outspread)");
			// Parameters bind by position, so this array must follow the column order above. Add3,
			// Add4 and ShowSort are integers and the rest are strings, with Level declared one
			// character wide.
			System.Data.OleDb.OleDbParameter[] parameters = {
					new System.Data.OleDb.OleDbParameter("@target", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Add1", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Add2", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Add3", System.Data.OleDb.OleDbType.Integer,4),
					new System.Data.OleDb.OleDbParameter("@Add4", System.Data.OleDb.OleDbType.Integer,4),
					new System.Data.OleDb.OleDbParameter("@Add5", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Add6", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@ShowSort", System.Data.OleDb.OleDbType.Integer,4),
					new System.Data.OleDb.OleDbParameter("@English", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Chinese", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Level", System.Data.OleDb.OleDbType.VarChar,1),
					new System.Data.OleDb.OleDbParameter("@TopLevel", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@Filename", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Use", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@Outspread", System.Data.OleDb.OleDbType.VarChar,50)};
			// Each index matches the same position in the column list, so index 10 carries Level
			// and index 8 carries the English key.
			parameters[0].Value = model.target;
			parameters[1].Value = model.Add1;
			parameters[2].Value = model.Add2;
			parameters[3].Value = model.Add3;
			parameters[4].Value = model.Add4;
			parameters[5].Value = model.Add5;
			parameters[6].Value = model.Add6;
			parameters[7].Value = model.ShowSort;
			parameters[8].Value = model.English;
			parameters[9].Value = model.Chinese;
			parameters[10].Value = model.Level;
			parameters[11].Value = model.TopLevel;
			parameters[12].Value = model.Filename;
			parameters[13].Value = model.Use;
			parameters[14].Value = model.Outspread;

			Maticsoft.DBUtility.DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_menu model)
		{
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			// Overwrites every listed column, English included, on the row whose English matches
			// model.English. The model must hold the full row, or unset fields overwrite the
			// stored values.
			strSql.Append("update T_menu set ");
			strSql.Append("target=@target,");
			strSql.Append("Add1=@Add1,");
			strSql.Append("Add2=@Add2,");
			strSql.Append("Add3=@Add3,");
			strSql.Append("Add4=@Add4,");
			strSql.Append("Add5=@Add5,");
			strSql.Append("Add6=@Add6,");
			strSql.Append("ShowSort=@ShowSort,");
			strSql.Append("English=@English,");
			strSql.Append("Chinese=@Chinese,");
			// [Level] is bracketed here as well, for the same reason as in Add.
			strSql.Append("[Level]=@Level,");
			strSql.Append("TopLevel=@TopLevel,");
			strSql.Append("Filename=@Filename,");
			strSql.Append("Use=@Use,");
			strSql.Append("Outspread=@Outspread");
			strSql.Append(" where English=@English ");
			// The types and sizes are the same as in Add, in the order of the SET list.
			System.Data.OleDb.OleDbParameter[] parameters = {
					new System.Data.OleDb.OleDbParameter("@target", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Add1", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Add2", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Add3", System.Data.OleDb.OleDbType.Integer,4),
					new System.Data.OleDb.OleDbParameter("@Add4", System.Data.OleDb.OleDbType.Integer,4),
					new System.Data.OleDb.OleDbParameter("@Add5", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Add6", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@ShowSort", System.Data.OleDb.OleDbType.Integer,4),
					new System.Data.OleDb.OleDbParameter("@English", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Chinese", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Level", System.Data.OleDb.OleDbType.VarChar,1),
					new System.Data.OleDb.OleDbParameter("@TopLevel", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@Filename", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Use", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@Outspread", System.Data.OleDb.OleDbType.VarChar,50)};
			// Values are assigned in the same order as in Add.
			parameters[0].Value = model.target;
			parameters[1].Value = model.Add1;
			parameters[2].Value = model.Add2;
			parameters[3].Value = model.Add3;
			parameters[4].Value = model.Add4;
			parameters[5].Value = model.Add5;
			parameters[6].Value = model.Add6;
			parameters[7].Value = model.ShowSort;
			parameters[8].Value = model.English;
			parameters[9].Value = model.Chinese;
			parameters[10].Value = model.Level;
			parameters[11].Value = model.TopLevel;
			parameters[12].Value = model.Filename;
			parameters[13].Value = model.Use;
			parameters[14].Value = model.Outspread;

			Maticsoft.DBUtility.DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string English)
		{
			
			// Removes every row whose English equals the argument. When nothing matches, nothing
			// is deleted.
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("delete from T_menu ");
			strSql.Append(" where English=@English ");
			System.Data.OleDb.OleDbParameter[] parameters = {
					new System.Data.OleDb.OleDbParameter("@English", System.Data.OleDb.OleDbType.VarChar,50)			};
			parameters[0].Value = English;

			Maticsoft.DBUtility.DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_menu GetModel(string English)
		{
			
			// Unlike Add, this query selects id as well, so the returned model carries the row's
			// id.
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("select id,target,Add1,Add2,Add3,Add4,Add5,Add6,ShowSort,English,Chinese,[Level],TopLevel,Filename,Use,Outspread from T_menu ");
			strSql.Append(" where English=@English ");
			System.Data.OleDb.OleDbParameter[] parameters = {
					new System.Data.OleDb.OleDbParameter("@English", System.Data.OleDb.OleDbType.VarChar,50)			};
			parameters[0].Value = English;

			_welriLio_Base.Model.T_menu model=new _welriLio_Base.Model.T_menu();
			DataSet ds=Maticsoft.DBUtility.DbHelperOleDb.Query(strSql.ToString(),parameters);
			// Only the first row of table 0 is used. When there are no rows, the new model is
			// dropped and null is returned.
			if(ds.Tables[0].Rows.Count>0)
			{
				// Numeric columns are parsed only when their text is not empty, so a null id,
				// Add3, Add4 or ShowSort leaves the model field at its initial value instead of
				// making int.Parse throw.
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				model.target=ds.Tables[0].Rows[0]["target"].ToString();
				model.Add1=ds.Tables[0].Rows[0]["Add1"].ToString();
				model.Add2=ds.Tables[0].Rows[0]["Add2"].ToString();
				if(ds.Tables[0].Rows[0]["Add3"].ToString()!="")
				{
					model.Add3=int.Parse(ds.Tables[0].Rows[0]["Add3"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Add4"].ToString()!="")
				{
					model.Add4=int.Parse(ds.Tables[0].Rows[0]["Add4"].ToString());
				}
				model.Add5=ds.Tables[0].Rows[0]["Add5"].ToString();
				model.Add6=ds.Tables[0].Rows[0]["Add6"].ToString();
				if(ds.Tables[0].Rows[0]["ShowSort"].ToString()!="")
				{
					model.ShowSort=int.Parse(ds.Tables[0].Rows[0]["ShowSort"].ToString());
				}
				// String columns are copied as text, and a null column becomes an empty string.
				model.English=ds.Tables[0].Rows[0]["English"].ToString();
				model.Chinese=ds.Tables[0].Rows[0]["Chinese"].ToString();
				// The bracketed [Level] in the select still produces a column named Level, so the
				// row is indexed without brackets.
				model.Level=ds.Tables[0].Rows[0]["Level"].ToString();
				model.TopLevel=ds.Tables[0].Rows[0]["TopLevel"].ToString();
				model.Filename=ds.Tables[0].Rows[0]["Filename"].ToString();
				model.Use=ds.Tables[0].Rows[0]["Use"].ToString();
				model.Outspread=ds.Tables[0].Rows[0]["Outspread"].ToString();
				return model;
			}
			else
			{
				// Callers must check for null before using the result.
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// Returns every menu column, id included, for all rows, or only for the rows that
			// match strWhere when it is not blank.
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("select id,target,Add1,Add2,Add3,Add4,Add5,Add6,ShowSort,English,Chinese,[Level],TopLevel,Filename,Use,Outspread ");
			strSql.Append(" FROM T_menu ");
			// A blank strWhere returns every row, and a null one throws at Trim.
			if(strWhere.Trim()!="")
			{
				// The condition is appended as SQL text with no parameters. For example,
				// "ShowSort>2" gives "... FROM T_menu  where ShowSort>2".
				strSql.Append(" where "+strWhere);
			}
			return Maticsoft.DBUtility.DbHelperOleDb.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
