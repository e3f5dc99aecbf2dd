/*
 * Reads and writes rows of the T_member table through DbHelperOleDb, and finds each member row for
 * lookup, update and delete by its Bh column. Each method builds its SQL text in a StringBuilder,
 * fills an OleDbParameter array from the model or argument, and hands both to one DbHelperOleDb
 * call. The class keeps no state between calls, so its methods can be called in any order. Add and
 * Update copy a _welriLio_Base.Model.T_member field by field into parameters, and GetModel maps
 * the first returned row back into a new model. GetList returns a raw DataSet filtered by
 * caller-supplied SQL text.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_member
	/// </summary>
	public class T_member
	{
		public T_member()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string Bh)
		{
			// Counts the rows whose Bh equals the argument, passes that count query with its
			// single parameter to DbHelperOleDb.Exists, and returns that call's result unchanged.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_member");
			strSql.Append(" where Bh=@Bh ");
			// OleDb binds parameters by their position in the SQL text, not by name, so every
			// parameter array in this class must list its entries in the order their placeholders
			// appear.
			OleDbParameter[] parameters = {
					new OleDbParameter("@Bh", OleDbType.VarChar,50)			};
			parameters[0].Value = Bh;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_member model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_member(");
			// The id column is written explicitly from model.id. LastUpdate is not in this column
			// list, so Add never supplies a value for it.
			strSql.Append("id,email,Tel,address,Qx,Lastlogin,Mark,ActiveDB,addtime,Integral,popedom,Bh,UserType,LoginCount,paymode,payaddress,paypost,payname,paystart,endtime,About,Class,Name,photo,RealName,sex,Pwd,zj_type,zj_bh,qq)");
			strSql.Append(" values (");
			strSql.Append("@id,@email,@Tel,@address,@Qx,@Lastlogin,@Mark,@ActiveDB,@addtime,@Integral,@popedom,@Bh,@UserType,@LoginCount,@paymode,@payaddress,@paypost,@payname,@paystart,@endtime,@About,@Class,@Name,@photo,@RealName,@sex,@Pwd,@zj_type,@zj_bh,@qq)");
			// Each entry here pairs with the placeholder at the same position in the values list
			// above, and parameters[0] to [29] below are filled in that same order. Adding a
			// column means inserting it at the matching index in all three places: the column
			// list, the values list and this array.
			OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@email", OleDbType.VarChar,50),
					new OleDbParameter("@Tel", OleDbType.VarChar,100),
					new OleDbParameter("@address", OleDbType.VarChar,50),
					new OleDbParameter("@Qx", OleDbType.VarChar,100),
					new OleDbParameter("@Lastlogin", OleDbType.Date),
					new OleDbParameter("@Mark", OleDbType.VarChar,10),
					new OleDbParameter("@ActiveDB", OleDbType.VarChar,50),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@Integral", OleDbType.Double),
					new OleDbParameter("@popedom", OleDbType.VarChar,20),
					new OleDbParameter("@Bh", OleDbType.VarChar,20),
					new OleDbParameter("@UserType", OleDbType.VarChar,20),
					new OleDbParameter("@LoginCount", OleDbType.Integer,4),
					new OleDbParameter("@paymode", OleDbType.VarChar,20),
					new OleDbParameter("@payaddress", OleDbType.VarChar,60),
					new OleDbParameter("@paypost", OleDbType.VarChar,20),
					new OleDbParameter("@payname", OleDbType.VarChar,20),
					new OleDbParameter("@paystart", OleDbType.VarChar,10),
					new OleDbParameter("@endtime", OleDbType.Date),
					new OleDbParameter("@About", OleDbType.VarChar),
					new OleDbParameter("@Class", OleDbType.VarChar,20),
					new OleDbParameter("@Name", OleDbType.VarChar,20),
					new OleDbParameter("@photo", OleDbType.VarChar,255),
					new OleDbParameter("@RealName", OleDbType.VarChar,20),
					new OleDbParameter("@sex", OleDbType.VarChar,2),
					new OleDbParameter("@Pwd", OleDbType.VarChar,50),
					new OleDbParameter("@zj_type", OleDbType.VarChar,10),
					new OleDbParameter("@zj_bh", OleDbType.VarChar,100),
					new OleDbParameter("@qq", OleDbType.VarChar,30)};
			// Values are assigned by index, so each model field must sit at the same index as its
			// parameter declaration above.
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
			parameters[12].Value = model.UserType;
			parameters[13].Value = model.LoginCount;
			parameters[14].Value = model.paymode;
			parameters[15].Value = model.payaddress;
			parameters[16].Value = model.paypost;
			parameters[17].Value = model.payname;
			parameters[18].Value = model.paystart;
			parameters[19].Value = model.endtime;
			parameters[20].Value = model.About;
			parameters[21].Value = model.Class;
			parameters[22].Value = model.Name;
			parameters[23].Value = model.photo;
			parameters[24].Value = model.RealName;
			parameters[25].Value = model.sex;
			parameters[26].Value = model.Pwd;
			parameters[27].Value = model.zj_type;
			parameters[28].Value = model.zj_bh;
			parameters[29].Value = model.qq;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_member model)
		{
			// Overwrites every column in the SET list below with the model's values, including Bh
			// and LastUpdate. The id column is not in that list, so Update never changes it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_member set ");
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
			strSql.Append("UserType=@UserType,");
			strSql.Append("LoginCount=@LoginCount,");
			strSql.Append("paymode=@paymode,");
			strSql.Append("payaddress=@payaddress,");
			strSql.Append("paypost=@paypost,");
			strSql.Append("payname=@payname,");
			strSql.Append("paystart=@paystart,");
			strSql.Append("endtime=@endtime,");
			strSql.Append("About=@About,");
			strSql.Append("Class=@Class,");
			strSql.Append("Name=@Name,");
			strSql.Append("photo=@photo,");
			strSql.Append("RealName=@RealName,");
			strSql.Append("sex=@sex,");
			strSql.Append("Pwd=@Pwd,");
			strSql.Append("zj_type=@zj_type,");
			strSql.Append("zj_bh=@zj_bh,");
			strSql.Append("qq=@qq,");
			strSql.Append("LastUpdate=@LastUpdate");
			strSql.Append(" where Bh=@Bh ");
			// These parameters follow the order of the SET list above, ending with LastUpdate.
			OleDbParameter[] parameters = {
					new OleDbParameter("@email", OleDbType.VarChar,50),
					new OleDbParameter("@Tel", OleDbType.VarChar,100),
					new OleDbParameter("@address", OleDbType.VarChar,50),
					new OleDbParameter("@Qx", OleDbType.VarChar,100),
					new OleDbParameter("@Lastlogin", OleDbType.Date),
					new OleDbParameter("@Mark", OleDbType.VarChar,10),
					new OleDbParameter("@ActiveDB", OleDbType.VarChar,50),
					new OleDbParameter("@addtime", OleDbType.Date),
					new OleDbParameter("@Integral", OleDbType.Double),
					new OleDbParameter("@popedom", OleDbType.VarChar,20),
					new OleDbParameter("@Bh", OleDbType.VarChar,20),
					new OleDbParameter("@UserType", OleDbType.VarChar,20),
					new OleDbParameter("@LoginCount", OleDbType.Integer,4),
					new OleDbParameter("@paymode", OleDbType.VarChar,20),
					new OleDbParameter("@payaddress", OleDbType.VarChar,60),
					new OleDbParameter("@paypost", OleDbType.VarChar,20),
					new OleDbParameter("@payname", OleDbType.VarChar,20),
					new OleDbParameter("@paystart", OleDbType.VarChar,10),
					new OleDbParameter("@endtime", OleDbType.Date),
					new OleDbParameter("@About", OleDbType.VarChar),
					new OleDbParameter("@Class", OleDbType.VarChar,20),
					new OleDbParameter("@Name", OleDbType.VarChar,20),
					new OleDbParameter("@photo", OleDbType.VarChar,255),
					new OleDbParameter("@RealName", OleDbType.VarChar,20),
					new OleDbParameter("@sex", OleDbType.VarChar,2),
					new OleDbParameter("@Pwd", OleDbType.VarChar,50),
					new OleDbParameter("@zj_type", OleDbType.VarChar,10),
					new OleDbParameter("@zj_bh", OleDbType.VarChar,100),
					new OleDbParameter("@qq", OleDbType.VarChar,30),
					new OleDbParameter("@LastUpdate", OleDbType.Date)};
			// model.LastUpdate is written exactly as given, so a caller that wants a fresh
			// timestamp must set it on the model before calling.
			parameters[0].Value = model.email;
			parameters[1].Value = model.Tel;
			parameters[2].Value = model.address;
			parameters[3].Value = model.Qx;
			parameters[4].Value = model.Lastlogin;
			parameters[5].Value = model.Mark;
			parameters[6].Value = model.ActiveDB;
			parameters[7].Value = model.addtime;
			parameters[8].Value = model.Integral;
			parameters[9].Value = model.popedom;
			parameters[10].Value = model.Bh;
			parameters[11].Value = model.UserType;
			parameters[12].Value = model.LoginCount;
			parameters[13].Value = model.paymode;
			parameters[14].Value = model.payaddress;
			parameters[15].Value = model.paypost;
			parameters[16].Value = model.payname;
			parameters[17].Value = model.paystart;
			parameters[18].Value = model.endtime;
			parameters[19].Value = model.About;
			parameters[20].Value = model.Class;
			parameters[21].Value = model.Name;
			parameters[22].Value = model.photo;
			parameters[23].Value = model.RealName;
			parameters[24].Value = model.sex;
			parameters[25].Value = model.Pwd;
			parameters[26].Value = model.zj_type;
			parameters[27].Value = model.zj_bh;
			parameters[28].Value = model.qq;
			parameters[29].Value = model.LastUpdate;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string Bh)
		{
			
			// Removes every row whose Bh equals the argument. No existence check runs first, so a
			// Bh with no matching row deletes nothing.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_member ");
			strSql.Append(" where Bh=@Bh ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Bh", OleDbType.VarChar,50)			};
			parameters[0].Value = Bh;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_member GetModel(string Bh)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Selects the same columns as GetList, plus LastUpdate.
			strSql.Append("select id,email,Tel,address,Qx,Lastlogin,Mark,ActiveDB,addtime,Integral,popedom,Bh,UserType,LoginCount,paymode,payaddress,paypost,payname,paystart,endtime,About,Class,Name,photo,RealName,sex,Pwd,zj_type,zj_bh,qq,LastUpdate from T_member ");
			strSql.Append(" where Bh=@Bh ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Bh", OleDbType.VarChar,50)			};
			parameters[0].Value = Bh;

			// The model is created before the query runs but is returned only when a row is found;
			// when no row matches, the method returns null instead.
			_welriLio_Base.Model.T_member model=new _welriLio_Base.Model.T_member();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			// Only the first row is read. If several rows share the same Bh, the others are
			// ignored.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database NULL becomes an empty string through ToString, so these checks skip
				// Parse, which would throw on an empty string, and leave numeric and date fields
				// at the model's defaults. For example, a NULL LoginCount skips int.Parse and
				// keeps the model's initial LoginCount.
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				// String columns need no check, because a NULL simply arrives on the model as an
				// empty string.
				model.email=ds.Tables[0].Rows[0]["email"].ToString();
				model.Tel=ds.Tables[0].Rows[0]["Tel"].ToString();
				model.address=ds.Tables[0].Rows[0]["address"].ToString();
				model.Qx=ds.Tables[0].Rows[0]["Qx"].ToString();
				if(ds.Tables[0].Rows[0]["Lastlogin"].ToString()!="")
				{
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
					// The stored value goes through its text form and float.Parse, so it reaches
					// the model at float precision.
					model.Integral=float.Parse(ds.Tables[0].Rows[0]["Integral"].ToString());
				}
				model.popedom=ds.Tables[0].Rows[0]["popedom"].ToString();
				model.Bh=ds.Tables[0].Rows[0]["Bh"].ToString();
				model.UserType=ds.Tables[0].Rows[0]["UserType"].ToString();
				if(ds.Tables[0].Rows[0]["LoginCount"].ToString()!="")
				{
					model.LoginCount=int.Parse(ds.Tables[0].Rows[0]["LoginCount"].ToString());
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
				model.About=ds.Tables[0].Rows[0]["About"].ToString();
				model.Class=ds.Tables[0].Rows[0]["Class"].ToString();
				model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
				model.photo=ds.Tables[0].Rows[0]["photo"].ToString();
				model.RealName=ds.Tables[0].Rows[0]["RealName"].ToString();
				model.sex=ds.Tables[0].Rows[0]["sex"].ToString();
				model.Pwd=ds.Tables[0].Rows[0]["Pwd"].ToString();
				model.zj_type=ds.Tables[0].Rows[0]["zj_type"].ToString();
				model.zj_bh=ds.Tables[0].Rows[0]["zj_bh"].ToString();
				model.qq=ds.Tables[0].Rows[0]["qq"].ToString();
				if(ds.Tables[0].Rows[0]["LastUpdate"].ToString()!="")
				{
					model.LastUpdate=DateTime.Parse(ds.Tables[0].Rows[0]["LastUpdate"].ToString());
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
			// Returns every member row when strWhere is empty or whitespace. Any other text is
			// appended verbatim after "where", so it must be a complete SQL condition: for
			// example, "UserType='a'" produces FROM T_member where UserType='a'. A null strWhere
			// throws at Trim before any query runs. LastUpdate is not among the selected columns.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,email,Tel,address,Qx,Lastlogin,Mark,ActiveDB,addtime,Integral,popedom,Bh,UserType,LoginCount,paymode,payaddress,paypost,payname,paystart,endtime,About,Class,Name,photo,RealName,sex,Pwd,zj_type,zj_bh,qq ");
			strSql.Append(" FROM T_member ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// No parameters are passed to this query, so any values used in the filter must
			// already be written into the strWhere text.
			return DbHelperOleDb.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	} 
}
