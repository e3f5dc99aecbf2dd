/*
 * Handles stored e-mail entries by passing each operation to a matching data-access object. A
 * single entry can come straight from the data layer or from a shared cache keyed by id. List
 * queries are mapped from the first table of the result into models holding just an id and an
 * Email text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// T_EmailList
	/// </summary>
	public class T_EmailList
	{
		/// <summary>
		/// This per-instance data-access object receives every call. The class keeps nothing else.
		/// </summary>
		private readonly _welriLio_Base.DAL.T_EmailList dal=new _welriLio_Base.DAL.T_EmailList();
		public T_EmailList()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			return dal.Exists(id);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_EmailList model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_EmailList model)
		{
			dal.Update(model);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			
			dal.Delete(id);
		}
	
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_EmailList GetModel(int id)
		{
			
			return dal.GetModel(id);
		}

		/// <summary>
		/// 得到一个对象实体，带缓存
		/// </summary>
		public _welriLio_Base.Model.T_EmailList GetModelByCache(int id)
		{
			
			// An id of 5 gives the key "T_EmailListModel-5".
			string CacheKey = "T_EmailListModel-" + id;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			// Only on a miss is the record loaded. Null results are not cached, so missing ids hit
			// the data layer on every call.
			if (objModel == null)
			{
				// Failures in loading, reading the setting or caching are dropped silently. Null
				// or the uncached model is returned.
				try
				{
					objModel = dal.GetModel(id);
					if (objModel != null)
					{
						// The ModelCache value is taken as minutes. With 20, the expiry passed is
						// now plus 20 minutes.
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (_welriLio_Base.Model.T_EmailList)objModel;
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
		public List<_welriLio_Base.Model.T_EmailList> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<_welriLio_Base.Model.T_EmailList> modelList = new List<_welriLio_Base.Model.T_EmailList>();
			// Reads only the first table. An empty result gives an empty list.
			int rowsCount = ds.Tables[0].Rows.Count;
			_welriLio_Base.Model.T_EmailList model;
			if (rowsCount > 0)
			{
				for (int n = 0; n < rowsCount; n++)
				{
					model = new _welriLio_Base.Model.T_EmailList();
					// An id stored as DBNull reads as "" and is skipped. A non-numeric id throws
					// out of the whole method.
					if(ds.Tables[0].Rows[n]["id"].ToString()!="")
					{
						model.id=int.Parse(ds.Tables[0].Rows[n]["id"].ToString());
					}
					// Email is copied as text, so a null becomes "".
					model.Email=ds.Tables[0].Rows[n]["Email"].ToString();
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
			// Forwards an empty filter string to GetList.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
