/*
 * Wraps T_NewsType records keyed by the integer type_id. The class forwards add, update, delete
 * and lookup calls to its own data-access object, and it has no Exists check. GetModelByCache
 * caches found models under a key built from type_id. GetModelList maps the type_id, type_name and
 * type_sort columns of the first returned table into models. It leaves the numeric fields at their
 * defaults when a cell is empty.
 */
using System;
using System.Data;
using System.Collections.Generic;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// 业务逻辑类T_NewsType 的摘要说明。
	/// </summary>
	public class T_NewsType
	{
		private readonly _welriLio_Base.DAL.T_NewsType dal=new _welriLio_Base.DAL.T_NewsType();
		public T_NewsType()
		{}
		#region  BasicMethod


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_NewsType model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_NewsType model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int type_id)
		{
			
			dal.Delete(type_id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_NewsType GetModel(int type_id)
		{
			return dal.GetModel(type_id);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public _welriLio_Base.Model.T_NewsType GetModelByCache(int type_id)
		{
			
			// The integer is appended as text, so type_id 7 gives the key "T_NewsTypeModel-7".
			string CacheKey = "T_NewsTypeModel-" + type_id;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				try
				{
					// Both the load and the caching sit inside the catch-all, so a data-layer
					// failure here is returned to the caller as null instead of an exception.
					objModel = dal.GetModel(type_id);
					if (objModel != null)
					{
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (_welriLio_Base.Model.T_NewsType)objModel;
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
		public List<_welriLio_Base.Model.T_NewsType> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<_welriLio_Base.Model.T_NewsType> modelList = new List<_welriLio_Base.Model.T_NewsType>();
			// Only the first table is read, so the DataSet must hold at least one table even when
			// it has no rows.
			int rowsCount = ds.Tables[0].Rows.Count;
			if (rowsCount > 0)
			{
				_welriLio_Base.Model.T_NewsType model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new _welriLio_Base.Model.T_NewsType();
					if(ds.Tables[0].Rows[n]["type_id"].ToString()!="")
					{
						model.type_id=int.Parse(ds.Tables[0].Rows[n]["type_id"].ToString());
					}
					model.type_name= ds.Tables[0].Rows[n]["type_name"].ToString();
					// type_sort follows the same rule as type_id: a null cell leaves the default,
					// and non-numeric text makes int.Parse throw.
					if(ds.Tables[0].Rows[n]["type_sort"].ToString()!="")
					{
						model.type_sort=int.Parse(ds.Tables[0].Rows[n]["type_sort"].ToString());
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
			// This calls GetList rather than the data layer directly, so any change to GetList
			// also applies here.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
