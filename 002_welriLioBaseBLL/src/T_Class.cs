/*
 * Passes existence checks, inserts, updates, deletes and single-record lookups keyed by the string
 * bh to a data-access object owned by each instance. GetModelByCache adds a read-through cache in
 * front of GetModel. GetModelList turns the DataSet from GetList into typed models by copying the
 * id, bh and name columns of its first table. Nothing here removes a cache entry after Update or
 * Delete, so a cached model can differ from the table until it expires.
 */
using System;
using System.Data;
using System.Collections.Generic;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// 业务逻辑类T_Class 的摘要说明。
	/// </summary>
	public class T_Class
	{
		private readonly _welriLio_Base.DAL.T_Class dal=new _welriLio_Base.DAL.T_Class();
		public T_Class()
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
		public void Add(_welriLio_Base.Model.T_Class model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_Class model)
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
		public _welriLio_Base.Model.T_Class GetModel(string bh)
		{
			return dal.GetModel(bh);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public _welriLio_Base.Model.T_Class GetModelByCache(string bh)
		{
			
			string CacheKey = "T_ClassModel-" + bh;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			// A null result is not stored, so a missing bh reaches the data layer on every call.
			// If GetModel throws, objModel stays null and the caller gets null.
			if (objModel == null)
			{
				try
				{
					objModel = dal.GetModel(bh);
					if (objModel != null)
					{
						// ModelCache is taken as minutes: a setting of 30 gives an absolute expiry
						// 30 minutes from now, with a zero sliding span.
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (_welriLio_Base.Model.T_Class)objModel;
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
		public List<_welriLio_Base.Model.T_Class> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<_welriLio_Base.Model.T_Class> modelList = new List<_welriLio_Base.Model.T_Class>();
			int rowsCount = ds.Tables[0].Rows.Count;
			if (rowsCount > 0)
			{
				_welriLio_Base.Model.T_Class model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new _welriLio_Base.Model.T_Class();
					// A database null turns into an empty string here, so id keeps its default
					// instead of reaching int.Parse.
					if(ds.Tables[0].Rows[n]["id"].ToString()!="")
					{
						model.id=int.Parse(ds.Tables[0].Rows[n]["id"].ToString());
					}
					model.bh= ds.Tables[0].Rows[n]["bh"].ToString();
					model.name= ds.Tables[0].Rows[n]["name"].ToString();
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
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
