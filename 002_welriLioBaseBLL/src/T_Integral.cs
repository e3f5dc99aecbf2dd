/*
 * Handles integral records, which hold a bh text, an integer integral, an add time and a reason,
 * by passing each call to a data-access object of the same name. Single lookups may go through a
 * shared cache keyed by id. List queries parse the first table of the DataSet into models.
 */
using System;
using System.Data;
using System.Collections.Generic;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// T_Integral
	/// </summary>
	public class T_Integral
	{
		/// <summary>
		/// The class's only state is this data-access object, which every public method uses.
		/// </summary>
		private readonly _welriLio_Base.DAL.T_Integral dal=new _welriLio_Base.DAL.T_Integral();
		public T_Integral()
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
		public void Add(_welriLio_Base.Model.T_Integral model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_Integral model)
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
		public _welriLio_Base.Model.T_Integral GetModel(int id)
		{
			
			return dal.GetModel(id);
		}

		/// <summary>
		/// 得到一个对象实体，带缓存
		/// </summary>
		public _welriLio_Base.Model.T_Integral GetModelByCache(int id)
		{
			
			// Id 3 maps to the key "T_IntegralModel-3".
			string CacheKey = "T_IntegralModel-" + id;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			// A cached entry is returned as is. Otherwise the record is loaded, and it is stored
			// only when it exists.
			if (objModel == null)
			{
				// Any exception raised while loading or caching is suppressed. The method then
				// returns null, or the model that could not be cached.
				try
				{
					objModel = dal.GetModel(id);
					if (objModel != null)
					{
						// With a ModelCache setting of 15, the expiry handed to the cache is now
						// plus 15 minutes.
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (_welriLio_Base.Model.T_Integral)objModel;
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
		public List<_welriLio_Base.Model.T_Integral> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<_welriLio_Base.Model.T_Integral> modelList = new List<_welriLio_Base.Model.T_Integral>();
			// Only Tables[0] contributes rows. No rows gives an empty list.
			int rowsCount = ds.Tables[0].Rows.Count;
			_welriLio_Base.Model.T_Integral model;
			if (rowsCount > 0)
			{
				for (int n = 0; n < rowsCount; n++)
				{
					model = new _welriLio_Base.Model.T_Integral();
					if(ds.Tables[0].Rows[n]["id"].ToString()!="")
					{
						model.id=int.Parse(ds.Tables[0].Rows[n]["id"].ToString());
					}
					model.bh=ds.Tables[0].Rows[n]["bh"].ToString();
					// An integral of "-20" parses to -20. An empty or DBNull value is skipped, and
					// any non-integer text such as "2.5" throws.
					if(ds.Tables[0].Rows[n]["integral"].ToString()!="")
					{
						model.integral=int.Parse(ds.Tables[0].Rows[n]["integral"].ToString());
					}
					// DateTime.Parse uses the current culture, so the stored text has to match it.
					if(ds.Tables[0].Rows[n]["addtime"].ToString()!="")
					{
						model.addtime=DateTime.Parse(ds.Tables[0].Rows[n]["addtime"].ToString());
					}
					// reason is copied as text, with null turned into "".
					model.reason=ds.Tables[0].Rows[n]["reason"].ToString();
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
			// Calls GetList with an empty filter string.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
