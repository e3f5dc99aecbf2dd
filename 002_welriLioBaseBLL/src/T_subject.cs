/*
 * Handles subject records through a data-access object. Existence, delete, single reads and the
 * cache key all use the bh text, not the integer ID. A single record can come from a shared cache
 * filled on a miss. GetModelList maps the first table of a query into models, parsing ID, show and
 * RCount as integers and copying the other columns as text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// T_subject
	/// </summary>
	public class T_subject
	{
		/// <summary>
		/// This per-instance data-access object receives every call, and the class keeps no other
		/// state.
		/// </summary>
		private readonly _welriLio_Base.DAL.T_subject dal=new _welriLio_Base.DAL.T_subject();
		public T_subject()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string bh)
		{
			return dal.Exists(bh);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_subject model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_subject model)
		{
			dal.Update(model);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string bh)
		{
			
			dal.Delete(bh);
		}
	
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_subject GetModel(string bh)
		{
			
			return dal.GetModel(bh);
		}

		/// <summary>
		/// 得到一个对象实体，带缓存
		/// </summary>
		public _welriLio_Base.Model.T_subject GetModelByCache(string bh)
		{
			
			// bh "A01" gives the key "T_subjectModel-A01". A null bh gives just the prefix.
			string CacheKey = "T_subjectModel-" + bh;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			// A hit returns the cached object. A miss loads the record and stores it only if it
			// was found.
			if (objModel == null)
			{
				// Any exception while loading or caching is dropped, and the method returns null
				// or the uncached model.
				try
				{
					objModel = dal.GetModel(bh);
					if (objModel != null)
					{
						// With a ModelCache of 25, the expiry passed is now plus 25 minutes.
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (_welriLio_Base.Model.T_subject)objModel;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<_welriLio_Base.Model.T_subject> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<_welriLio_Base.Model.T_subject> modelList = new List<_welriLio_Base.Model.T_subject>();
			// Only the first table is read. No rows gives an empty list.
			int rowsCount = ds.Tables[0].Rows.Count;
			_welriLio_Base.Model.T_subject model;
			if (rowsCount > 0)
			{
				for (int n = 0; n < rowsCount; n++)
				{
					model = new _welriLio_Base.Model.T_subject();
					if(ds.Tables[0].Rows[n]["ID"].ToString()!="")
					{
						model.ID=int.Parse(ds.Tables[0].Rows[n]["ID"].ToString());
					}
					model.bh=ds.Tables[0].Rows[n]["bh"].ToString();
					model.name=ds.Tables[0].Rows[n]["name"].ToString();
					model.dbname=ds.Tables[0].Rows[n]["dbname"].ToString();
					// show is parsed as an integer only when present. "1" becomes 1, and
					// non-numeric text throws.
					if(ds.Tables[0].Rows[n]["show"].ToString()!="")
					{
						model.show=int.Parse(ds.Tables[0].Rows[n]["show"].ToString());
					}
					model.topbh=ds.Tables[0].Rows[n]["topbh"].ToString();
					model.filepath=ds.Tables[0].Rows[n]["filepath"].ToString();
					// RCount is treated the same way: it is skipped on DBNull and throws on
					// non-integer text.
					if(ds.Tables[0].Rows[n]["RCount"].ToString()!="")
					{
						model.RCount=int.Parse(ds.Tables[0].Rows[n]["RCount"].ToString());
					}
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Hands an empty filter string to GetList.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
