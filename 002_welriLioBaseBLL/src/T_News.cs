/*
 * Handles news items keyed by title_id through a data-access object. Unlike the other wrappers
 * here, it has no Exists method. A single item can be read directly or through a shared cache.
 * List queries map the first table into models with type, title, content, publish time and
 * publisher.
 */
using System;
using System.Data;
using System.Collections.Generic;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// T_News
	/// </summary>
	public class T_News
	{
		/// <summary>
		/// Each wrapper instance owns this data-access object, and all calls pass through it.
		/// </summary>
		private readonly _welriLio_Base.DAL.T_News dal=new _welriLio_Base.DAL.T_News();
		public T_News()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_News model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_News model)
		{
			dal.Update(model);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int title_id)
		{
			// Removal goes by title_id, the same key that GetModel and the cache use.
			dal.Delete(title_id);
		}
	
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_News GetModel(int title_id)
		{
			
			return dal.GetModel(title_id);
		}

		/// <summary>
		/// 得到一个对象实体，带缓存
		/// </summary>
		public _welriLio_Base.Model.T_News GetModelByCache(int title_id)
		{
			// title_id 11 gives the key "T_NewsModel-11".
			string CacheKey = "T_NewsModel-" + title_id;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			// Only a miss leads to a load. A null result is not stored, so an absent item is
			// queried on every call.
			if (objModel == null)
			{
				// Exceptions from loading, the setting or caching are discarded. The return is
				// null, or the loaded model without caching.
				try
				{
					objModel = dal.GetModel(title_id);
					if (objModel != null)
					{
						// The ModelCache minutes set the expiry passed. With 60, that is now plus
						// 60 minutes.
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (_welriLio_Base.Model.T_News)objModel;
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
		public List<_welriLio_Base.Model.T_News> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<_welriLio_Base.Model.T_News> modelList = new List<_welriLio_Base.Model.T_News>();
			// Works on the first table only. Zero rows give an empty list.
			int rowsCount = ds.Tables[0].Rows.Count;
			_welriLio_Base.Model.T_News model;
			if (rowsCount > 0)
			{
				for (int n = 0; n < rowsCount; n++)
				{
					model = new _welriLio_Base.Model.T_News();
					if(ds.Tables[0].Rows[n]["title_id"].ToString()!="")
					{
						model.title_id=int.Parse(ds.Tables[0].Rows[n]["title_id"].ToString());
					}
					// type_id is parsed only when non-empty. DBNull leaves the model's initial
					// value, and non-numeric text throws.
					if(ds.Tables[0].Rows[n]["type_id"].ToString()!="")
					{
						model.type_id=int.Parse(ds.Tables[0].Rows[n]["type_id"].ToString());
					}
					model.title_name=ds.Tables[0].Rows[n]["title_name"].ToString();
					// content and title_name are copied as text, with null becoming "".
					model.content=ds.Tables[0].Rows[n]["content"].ToString();
					if(ds.Tables[0].Rows[n]["publishtime"].ToString()!="")
					{
						model.publishtime=DateTime.Parse(ds.Tables[0].Rows[n]["publishtime"].ToString());
					}
					model.publisher=ds.Tables[0].Rows[n]["publisher"].ToString();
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
			// Passes an empty filter string on to GetList.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
