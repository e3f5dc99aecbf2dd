/*
 * Reads and writes rows of the T_NewsType table over OleDb, keyed by the integer type_id, with
 * type_name as text and type_sort as an integer. Each method builds its SQL in a StringBuilder,
 * binds values through OleDbParameter objects and hands them to the static DbHelperOleDb helper,
 * so no state is kept between calls. There is no Exists method here; callers can test for a row by
 * checking whether GetModel returns null. GetList returns the raw DataSet for a caller-written
 * filter.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Maticsoft.DBUtility;
namespace _welriLio_Base.DAL
{
	/// <summary>
	/// 数据访问类:T_NewsType
	/// </summary>
	public class T_NewsType
	{
		public T_NewsType()
		{}
		#region  BasicMethod


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_NewsType model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_NewsType(");
			// The caller supplies type_id in the model; this method does not generate it.
			strSql.Append("type_id,type_name,type_sort)");
			strSql.Append(" values (");
			strSql.Append("@type_id,@type_name,@type_sort)");
			OleDbParameter[] parameters = {
					new OleDbParameter("@type_id", OleDbType.Integer,4),
					new OleDbParameter("@type_name", OleDbType.VarChar,50),
					new OleDbParameter("@type_sort", OleDbType.Integer,4)};
			parameters[0].Value = model.type_id;
			parameters[1].Value = model.type_name;
			parameters[2].Value = model.type_sort;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_NewsType model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_NewsType set ");
			// All three columns, including the key type_id, are rewritten from the model.
			strSql.Append("type_id=@type_id,");
			strSql.Append("type_name=@type_name,");
			strSql.Append("type_sort=@type_sort");
			strSql.Append(" where type_id=@type_id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@type_id", OleDbType.Integer,4),
					new OleDbParameter("@type_name", OleDbType.VarChar,50),
					new OleDbParameter("@type_sort", OleDbType.Integer,4)};
			parameters[0].Value = model.type_id;
			parameters[1].Value = model.type_name;
			parameters[2].Value = model.type_sort;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int type_id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_NewsType ");
			strSql.Append(" where type_id=@type_id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@type_id", OleDbType.Integer,4)			};
			// The key is an int bound as OleDbType.Integer, so no string conversion happens before
			// the delete.
			parameters[0].Value = type_id;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_NewsType GetModel(int type_id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select type_id,type_name,type_sort from T_NewsType ");
			strSql.Append(" where type_id=@type_id ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@type_id", OleDbType.Integer,4)			};
			parameters[0].Value = type_id;

			_welriLio_Base.Model.T_NewsType model=new _welriLio_Base.Model.T_NewsType();
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			// An unknown type_id yields null instead of a model with default values.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A null database value reads as an empty string through ToString, so this guard
				// keeps the model's default type_id rather than letting int.Parse throw.
				if(ds.Tables[0].Rows[0]["type_id"].ToString()!="")
				{
					model.type_id=int.Parse(ds.Tables[0].Rows[0]["type_id"].ToString());
				}
				model.type_name=ds.Tables[0].Rows[0]["type_name"].ToString();
				// type_sort follows the same rule: if it is empty, the model's default stays.
				if(ds.Tables[0].Rows[0]["type_sort"].ToString()!="")
				{
					model.type_sort=int.Parse(ds.Tables[0].Rows[0]["type_sort"].ToString());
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
			strSql.Append("select type_id,type_name,type_sort ");
			strSql.Append(" FROM T_NewsType ");
			// A blank filter lists every type, a null filter throws at Trim, and any other text is
			// appended after " where " exactly as written.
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
