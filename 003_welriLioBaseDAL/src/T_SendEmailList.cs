/*
 * Reads and writes rows of the T_SendEmailList table through an OLE DB helper, with one method per
 * operation. Each method builds its SQL text in a StringBuilder, fills a matching OleDbParameter
 * array from the model or key, and passes both to Maticsoft.DBUtility.DbHelperOleDb. Add, Update,
 * Delete and GetModel use parameters, while GetList splices a caller-written condition into the
 * text. The 27 columns appear in the same order in every column list, parameter array and value
 * block, so a column change must be made in all of them together. The class keeps no state, so its
 * methods can be called in any order.
 */
using System;
using System.Data;

namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_SendEmailList
	/// </summary>
	public class T_SendEmailList
	{
		public T_SendEmailList()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_SendEmailList model)
		{
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("insert into T_SendEmailList(");
			// The column list and the placeholder list below run in the same order. A column added
			// to one must be added to the other at the same position.
			strSql.Append("id,email,Tel,address,Qx,Lastlogin,Mark,ActiveDB,addtime,Integral,popedom,Bh,score,examcount,paymode,payaddress,paypost,payname,paystart,endtime,Name,RealName,sex,Pwd,zj_type,zj_bh,qq)");
			strSql.Append(" values (");
			strSql.Append("@id,@email,@Tel,@address,@Qx,@Lastlogin,@Mark,@ActiveDB,@addtime,@Integral,@popedom,@Bh,@score,@examcount,@paymode,@payaddress,@paypost,@payname,@paystart,@endtime,@Name,@RealName,@sex,@Pwd,@zj_type,@zj_bh,@qq)");
			// OLE DB text commands bind parameters by position rather than by name, so entry n of
			// this array fills the nth placeholder. The numbers give each parameter's declared
			// size.
			System.Data.OleDb.OleDbParameter[] parameters = {
					new System.Data.OleDb.OleDbParameter("@id", System.Data.OleDb.OleDbType.Integer,4),
					new System.Data.OleDb.OleDbParameter("@email", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Tel", System.Data.OleDb.OleDbType.VarChar,100),
					new System.Data.OleDb.OleDbParameter("@address", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Qx", System.Data.OleDb.OleDbType.VarChar,100),
					new System.Data.OleDb.OleDbParameter("@Lastlogin", System.Data.OleDb.OleDbType.Date),
					new System.Data.OleDb.OleDbParameter("@Mark", System.Data.OleDb.OleDbType.VarChar,10),
					new System.Data.OleDb.OleDbParameter("@ActiveDB", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@addtime", System.Data.OleDb.OleDbType.Date),
					new System.Data.OleDb.OleDbParameter("@Integral", System.Data.OleDb.OleDbType.Double),
					new System.Data.OleDb.OleDbParameter("@popedom", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@Bh", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@score", System.Data.OleDb.OleDbType.Double),
					new System.Data.OleDb.OleDbParameter("@examcount", System.Data.OleDb.OleDbType.Integer,4),
					new System.Data.OleDb.OleDbParameter("@paymode", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@payaddress", System.Data.OleDb.OleDbType.VarChar,60),
					new System.Data.OleDb.OleDbParameter("@paypost", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@payname", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@paystart", System.Data.OleDb.OleDbType.VarChar,10),
					new System.Data.OleDb.OleDbParameter("@endtime", System.Data.OleDb.OleDbType.Date),
					new System.Data.OleDb.OleDbParameter("@Name", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@RealName", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@sex", System.Data.OleDb.OleDbType.VarChar,2),
					new System.Data.OleDb.OleDbParameter("@Pwd", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@zj_type", System.Data.OleDb.OleDbType.VarChar,10),
					new System.Data.OleDb.OleDbParameter("@zj_bh", System.Data.OleDb.OleDbType.VarChar,100),
					new System.Data.OleDb.OleDbParameter("@qq", System.Data.OleDb.OleDbType.VarChar,30)};
			// Indexes 0 to 26 follow the array order above. Assigning a model field to the wrong
			// index stores it under another column, and the compiler gives no error.
			parameters[0].Value = model.id;
			parameters[1].Value = model.email;
			parameters[2].Value = model.Tel;
			parameters[3].Value = model.address;
			parameters[4].Value = model.Qx;
			parameters[5].Value = model.Lastlogin;
			parameters[6].Value = model.Mark;
			parameters[7].Value = model.ActiveDB;
			parameters[8].Value = model.addtime;
			parameters[9].Value = model.Integral;
			parameters[10].Value = model.popedom;
			parameters[11].Value = model.Bh;
			parameters[12].Value = model.score;
			parameters[13].Value = model.examcount;
			parameters[14].Value = model.paymode;
			parameters[15].Value = model.payaddress;
			parameters[16].Value = model.paypost;
			parameters[17].Value = model.payname;
			parameters[18].Value = model.paystart;
			parameters[19].Value = model.endtime;
			parameters[20].Value = model.Name;
			parameters[21].Value = model.RealName;
			parameters[22].Value = model.sex;
			parameters[23].Value = model.Pwd;
			parameters[24].Value = model.zj_type;
			parameters[25].Value = model.zj_bh;
			parameters[26].Value = model.qq;

			// The statement runs through the helper's ExecuteSql. This method returns nothing, so
			// the caller gets no row count back.
			Maticsoft.DBUtility.DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_SendEmailList model)
		{
			// Every listed column, id included, is overwritten from the model. The model must
			// therefore carry the full row, for example one loaded with GetModel, or the other
			// columns get whatever the model happens to hold.
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("update T_SendEmailList set ");
			strSql.Append("id=@id,");
			strSql.Append("email=@email,");
			strSql.Append("Tel=@Tel,");
			strSql.Append("address=@address,");
			strSql.Append("Qx=@Qx,");
			strSql.Append("Lastlogin=@Lastlogin,");
			strSql.Append("Mark=@Mark,");
			strSql.Append("ActiveDB=@ActiveDB,");
			strSql.Append("addtime=@addtime,");
			strSql.Append("Integral=@Integral,");
			strSql.Append("popedom=@popedom,");
			strSql.Append("Bh=@Bh,");
			strSql.Append("score=@score,");
			strSql.Append("examcount=@examcount,");
			strSql.Append("paymode=@paymode,");
			strSql.Append("payaddress=@payaddress,");
			strSql.Append("paypost=@paypost,");
			strSql.Append("payname=@payname,");
			strSql.Append("paystart=@paystart,");
			strSql.Append("endtime=@endtime,");
			strSql.Append("Name=@Name,");
			strSql.Append("RealName=@RealName,");
			strSql.Append("sex=@sex,");
			strSql.Append("Pwd=@Pwd,");
			strSql.Append("zj_type=@zj_type,");
			strSql.Append("zj_bh=@zj_bh,");
			strSql.Append("qq=@qq");
			// The row is chosen by id, the same key that Delete and GetModel use.
			strSql.Append(" where id=@id ");
			// The types and sizes are the same as in Add, in the order of the SET list.
			System.Data.OleDb.OleDbParameter[] parameters = {
					new System.Data.OleDb.OleDbParameter("@id", System.Data.OleDb.OleDbType.Integer,4),
					new System.Data.OleDb.OleDbParameter("@email", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Tel", System.Data.OleDb.OleDbType.VarChar,100),
					new System.Data.OleDb.OleDbParameter("@address", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@Qx", System.Data.OleDb.OleDbType.VarChar,100),
					new System.Data.OleDb.OleDbParameter("@Lastlogin", System.Data.OleDb.OleDbType.Date),
					new System.Data.OleDb.OleDbParameter("@Mark", System.Data.OleDb.OleDbType.VarChar,10),
					new System.Data.OleDb.OleDbParameter("@ActiveDB", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@addtime", System.Data.OleDb.OleDbType.Date),
					new System.Data.OleDb.OleDbParameter("@Integral", System.Data.OleDb.OleDbType.Double),
					new System.Data.OleDb.OleDbParameter("@popedom", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@Bh", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@score", System.Data.OleDb.OleDbType.Double),
					new System.Data.OleDb.OleDbParameter("@examcount", System.Data.OleDb.OleDbType.Integer,4),
					new System.Data.OleDb.OleDbParameter("@paymode", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@payaddress", System.Data.OleDb.OleDbType.VarChar,60),
					new System.Data.OleDb.OleDbParameter("@paypost", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@payname", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@paystart", System.Data.OleDb.OleDbType.VarChar,10),
					new System.Data.OleDb.OleDbParameter("@endtime", System.Data.OleDb.OleDbType.Date),
					new System.Data.OleDb.OleDbParameter("@Name", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@RealName", System.Data.OleDb.OleDbType.VarChar,20),
					new System.Data.OleDb.OleDbParameter("@sex", System.Data.OleDb.OleDbType.VarChar,2),
					new System.Data.OleDb.OleDbParameter("@Pwd", System.Data.OleDb.OleDbType.VarChar,50),
					new System.Data.OleDb.OleDbParameter("@zj_type", System.Data.OleDb.OleDbType.VarChar,10),
					new System.Data.OleDb.OleDbParameter("@zj_bh", System.Data.OleDb.OleDbType.VarChar,100),
					new System.Data.OleDb.OleDbParameter("@qq", System.Data.OleDb.OleDbType.VarChar,30)};
			// Values are assigned in the same order as in Add.
			parameters[0].Value = model.id;
			parameters[1].Value = model.email;
			parameters[2].Value = model.Tel;
			parameters[3].Value = model.address;
			parameters[4].Value = model.Qx;
			parameters[5].Value = model.Lastlogin;
			parameters[6].Value = model.Mark;
			parameters[7].Value = model.ActiveDB;
			parameters[8].Value = model.addtime;
			parameters[9].Value = model.Integral;
			parameters[10].Value = model.popedom;
			parameters[11].Value = model.Bh;
			parameters[12].Value = model.score;
			parameters[13].Value = model.examcount;
			parameters[14].Value = model.paymode;
			parameters[15].Value = model.payaddress;
			parameters[16].Value = model.paypost;
			parameters[17].Value = model.payname;
			parameters[18].Value = model.paystart;
			parameters[19].Value = model.endtime;
			parameters[20].Value = model.Name;
			parameters[21].Value = model.RealName;
			parameters[22].Value = model.sex;
			parameters[23].Value = model.Pwd;
			parameters[24].Value = model.zj_type;
			parameters[25].Value = model.zj_bh;
			parameters[26].Value = model.qq;

			Maticsoft.DBUtility.DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			// Removes the row whose id matches. When no row has that id, the statement deletes
			// nothing and no error is raised here.
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("delete from T_SendEmailList ");
			strSql.Append(" where id=@id ");
			System.Data.OleDb.OleDbParameter[] parameters = {
					new System.Data.OleDb.OleDbParameter("@id", System.Data.OleDb.OleDbType.Integer,4)			};
			parameters[0].Value = id;

			Maticsoft.DBUtility.DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_SendEmailList GetModel(int id)
		{
			// Reads one row by id and copies it into a new model, or returns null when no row
			// matches.
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("select id,email,Tel,address,Qx,Lastlogin,Mark,ActiveDB,addtime,Integral,popedom,Bh,score,examcount,paymode,payaddress,paypost,payname,paystart,endtime,Name,RealName,sex,Pwd,zj_type,zj_bh,qq from T_SendEmailList ");
			strSql.Append(" where id=@id ");
			System.Data.OleDb.OleDbParameter[] parameters = {
					new System.Data.OleDb.OleDbParameter("@id", System.Data.OleDb.OleDbType.Integer,4)			};
			parameters[0].Value = id;

			_welriLio_Base.Model.T_SendEmailList model=new _welriLio_Base.Model.T_SendEmailList();
			// Only table 0 of the returned DataSet is read, and only its first row if several rows
			// share the id.
			DataSet ds=Maticsoft.DBUtility.DbHelperOleDb.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// DBNull.ToString() gives an empty string, so a null numeric or date column is
				// skipped and the model field keeps its initial value. Without this test,
				// int.Parse would throw on the empty string.
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				// String columns need no test, because a null column becomes an empty string, not
				// null.
				model.email=ds.Tables[0].Rows[0]["email"].ToString();
				model.Tel=ds.Tables[0].Rows[0]["Tel"].ToString();
				model.address=ds.Tables[0].Rows[0]["address"].ToString();
				model.Qx=ds.Tables[0].Rows[0]["Qx"].ToString();
				if(ds.Tables[0].Rows[0]["Lastlogin"].ToString()!="")
				{
					// DateTime.Parse reads the text form of the stored date using the current
					// culture, so the text produced by ToString and the parse use the same
					// culture.
					model.Lastlogin=DateTime.Parse(ds.Tables[0].Rows[0]["Lastlogin"].ToString());
				}
				model.Mark=ds.Tables[0].Rows[0]["Mark"].ToString();
				model.ActiveDB=ds.Tables[0].Rows[0]["ActiveDB"].ToString();
				if(ds.Tables[0].Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Integral"].ToString()!="")
				{
					// Integral and score are read through their text form with float.Parse. For
					// example, a stored 12.5 becomes the text "12.5" and then the float 12.5.
					model.Integral=float.Parse(ds.Tables[0].Rows[0]["Integral"].ToString());
				}
				model.popedom=ds.Tables[0].Rows[0]["popedom"].ToString();
				model.Bh=ds.Tables[0].Rows[0]["Bh"].ToString();
				if(ds.Tables[0].Rows[0]["score"].ToString()!="")
				{
					model.score=float.Parse(ds.Tables[0].Rows[0]["score"].ToString());
				}
				if(ds.Tables[0].Rows[0]["examcount"].ToString()!="")
				{
					model.examcount=int.Parse(ds.Tables[0].Rows[0]["examcount"].ToString());
				}
				model.paymode=ds.Tables[0].Rows[0]["paymode"].ToString();
				model.payaddress=ds.Tables[0].Rows[0]["payaddress"].ToString();
				model.paypost=ds.Tables[0].Rows[0]["paypost"].ToString();
				model.payname=ds.Tables[0].Rows[0]["payname"].ToString();
				model.paystart=ds.Tables[0].Rows[0]["paystart"].ToString();
				if(ds.Tables[0].Rows[0]["endtime"].ToString()!="")
				{
					model.endtime=DateTime.Parse(ds.Tables[0].Rows[0]["endtime"].ToString());
				}
				model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
				model.RealName=ds.Tables[0].Rows[0]["RealName"].ToString();
				model.sex=ds.Tables[0].Rows[0]["sex"].ToString();
				model.Pwd=ds.Tables[0].Rows[0]["Pwd"].ToString();
				model.zj_type=ds.Tables[0].Rows[0]["zj_type"].ToString();
				model.zj_bh=ds.Tables[0].Rows[0]["zj_bh"].ToString();
				model.qq=ds.Tables[0].Rows[0]["qq"].ToString();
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
			// Returns all 27 columns of every row, or only the rows that match strWhere when it is
			// not blank.
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			strSql.Append("select id,email,Tel,address,Qx,Lastlogin,Mark,ActiveDB,addtime,Integral,popedom,Bh,score,examcount,paymode,payaddress,paypost,payname,paystart,endtime,Name,RealName,sex,Pwd,zj_type,zj_bh,qq ");
			strSql.Append(" FROM T_SendEmailList ");
			// A blank or whitespace-only strWhere adds no WHERE clause and returns every row. A
			// null strWhere throws at Trim, so pass an empty string to get all rows.
			if(strWhere.Trim()!="")
			{
				// The condition is appended as SQL text. For example, "examcount>3" gives "...
				// FROM T_SendEmailList  where examcount>3". It must be valid for the database's
				// dialect and cannot carry parameters, because Query receives the text alone.
				strSql.Append(" where "+strWhere);
			}
			return Maticsoft.DBUtility.DbHelperOleDb.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
