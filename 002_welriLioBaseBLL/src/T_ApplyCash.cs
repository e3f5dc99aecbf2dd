/*
 * Gives read and write access to apply-cash records by passing each call to a data-access object
 * of the same name. A single record can be read directly or through a shared cache keyed by ID. A
 * list query comes back either as the raw DataSet or as models built column by column from its
 * first table.
 */
using System;
using System.Data;
using System.Collections.Generic;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// T_ApplyCash
	/// </summary>
	public class T_ApplyCash
	{
		/// <summary>
		/// Each instance creates its own data-access object. Every method below goes through it,
		/// and the class holds no other state.
		/// </summary>
		private readonly _welriLio_Base.DAL.T_ApplyCash dal=new _welriLio_Base.DAL.T_ApplyCash();
		public T_ApplyCash()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			return dal.Exists(ID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_ApplyCash model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_ApplyCash model)
		{
			dal.Update(model);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			dal.Delete(ID);
		}
	
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_ApplyCash GetModel(int ID)
		{
			
			return dal.GetModel(ID);
		}

		/// <summary>
		/// 得到一个对象实体，带缓存
		/// </summary>
		public _welriLio_Base.Model.T_ApplyCash GetModelByCache(int ID)
		{
			
			// For ID 42 the key is "T_ApplyCashModel-42". The prefix keeps these entries apart
			// from the other types' entries in the same cache.
			string CacheKey = "T_ApplyCashModel-" + ID;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			// Only a cache miss reaches the data layer. A missing row gives null and nothing is
			// stored, so every later call for that ID queries again.
			if (objModel == null)
			{
				// Any exception from the load, the setting read or the cache call is discarded.
				// The caller gets null if the load failed, or the loaded model if only caching
				// failed.
				try
				{
					objModel = dal.GetModel(ID);
					if (objModel != null)
					{
						// The ModelCache setting is read on every miss. With 30, the expiry passed
						// is now plus 30 minutes, and TimeSpan.Zero is the last argument.
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (_welriLio_Base.Model.T_ApplyCash)objModel;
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
		public List<_welriLio_Base.Model.T_ApplyCash> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<_welriLio_Base.Model.T_ApplyCash> modelList = new List<_welriLio_Base.Model.T_ApplyCash>();
			// Only the first table of the DataSet is read. An empty table gives an empty list, not
			// null.
			int rowsCount = ds.Tables[0].Rows.Count;
			_welriLio_Base.Model.T_ApplyCash model;
			if (rowsCount > 0)
			{
				for (int n = 0; n < rowsCount; n++)
				{
					model = new _welriLio_Base.Model.T_ApplyCash();
					// A DBNull column converts to an empty string, so this check skips it and the
					// property keeps its initial value. Text such as "abc" makes int.Parse throw,
					// and no list is returned at all.
					if(ds.Tables[0].Rows[n]["ID"].ToString()!="")
					{
						model.ID=int.Parse(ds.Tables[0].Rows[n]["ID"].ToString());
					}
					// Text columns are copied without a check, so a null there becomes an empty
					// string.
					model.bh=ds.Tables[0].Rows[n]["bh"].ToString();
					if(ds.Tables[0].Rows[n]["cash"].ToString()!="")
					{
						model.cash=int.Parse(ds.Tables[0].Rows[n]["cash"].ToString());
					}
					if(ds.Tables[0].Rows[n]["Integral"].ToString()!="")
					{
						model.Integral=int.Parse(ds.Tables[0].Rows[n]["Integral"].ToString());
					}
					model.Mark=ds.Tables[0].Rows[n]["Mark"].ToString();
					if(ds.Tables[0].Rows[n]["addtime"].ToString()!="")
					{
						// DateTime.Parse uses the current culture, so the stored text has to match
						// it.
						model.addtime=DateTime.Parse(ds.Tables[0].Rows[n]["addtime"].ToString());
					}
					model.updatebh=ds.Tables[0].Rows[n]["updatebh"].ToString();
					if(ds.Tables[0].Rows[n]["updatetime"].ToString()!="")
					{
						model.updatetime=DateTime.Parse(ds.Tables[0].Rows[n]["updatetime"].ToString());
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
			// Passes an empty filter string to GetList and returns the DataSet unchanged.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
