/*
 * Handles intro records, which link a bh value to an Intro_Bh value with an add time, by passing
 * each call to a data-access object. A single record can be read straight from the data layer or
 * from a shared cache keyed by id. Lists are built from the first table of a filtered query.
 */
using System;
using System.Data;
using System.Collections.Generic;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// T_intro
	/// </summary>
	public class T_intro
	{
		/// <summary>
		/// All calls go through this per-instance data-access object. The class keeps no other
		/// state.
		/// </summary>
		private readonly _welriLio_Base.DAL.T_intro dal=new _welriLio_Base.DAL.T_intro();
		public T_intro()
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
		public void Add(_welriLio_Base.Model.T_intro model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_intro model)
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
		public _welriLio_Base.Model.T_intro GetModel(int id)
		{
			
			return dal.GetModel(id);
		}

		/// <summary>
		/// 得到一个对象实体，带缓存
		/// </summary>
		public _welriLio_Base.Model.T_intro GetModelByCache(int id)
		{
			
			// An id of 8 gives the key "T_introModel-8".
			string CacheKey = "T_introModel-" + id;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			// Only a miss queries the data layer. Null results are not stored, so a missing id is
			// looked up again each time.
			if (objModel == null)
			{
				// Errors from loading, reading ModelCache or caching are discarded. The result is
				// null, or the uncached model.
				try
				{
					objModel = dal.GetModel(id);
					if (objModel != null)
					{
						// With a ModelCache of 45, the expiry passed is now plus 45 minutes.
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (_welriLio_Base.Model.T_intro)objModel;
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
		public List<_welriLio_Base.Model.T_intro> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<_welriLio_Base.Model.T_intro> modelList = new List<_welriLio_Base.Model.T_intro>();
			// Only the first table is read. An empty result gives an empty list.
			int rowsCount = ds.Tables[0].Rows.Count;
			_welriLio_Base.Model.T_intro model;
			if (rowsCount > 0)
			{
				for (int n = 0; n < rowsCount; n++)
				{
					model = new _welriLio_Base.Model.T_intro();
					// An empty or DBNull id is skipped. A non-integer value throws and no list is
					// returned.
					if(ds.Tables[0].Rows[n]["id"].ToString()!="")
					{
						model.id=int.Parse(ds.Tables[0].Rows[n]["id"].ToString());
					}
					model.bh=ds.Tables[0].Rows[n]["bh"].ToString();
					// bh and Intro_Bh are copied as text, with null becoming "".
					model.Intro_Bh=ds.Tables[0].Rows[n]["Intro_Bh"].ToString();
					if(ds.Tables[0].Rows[n]["addtime"].ToString()!="")
					{
						// The current culture governs how addtime text is parsed.
						model.addtime=DateTime.Parse(ds.Tables[0].Rows[n]["addtime"].ToString());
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
			// Calls GetList with an empty filter string.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
