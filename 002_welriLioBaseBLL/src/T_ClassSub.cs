/*
 * Gives typed access to T_ClassSub records keyed by the string bh, with each call forwarded to one
 * data-access object per instance. GetModelByCache first checks a cache entry named
 * "T_ClassSubModel-" plus bh, and on a miss it loads the model and stores it for ModelCache
 * minutes. GetModelList reads the first table of the GetList result and builds one model per row
 * from the ID, bh, name and topbh columns.
 */
using System;
using System.Data;
using System.Collections.Generic;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// 业务逻辑类T_ClassSub 的摘要说明。
	/// </summary>
	public class T_ClassSub
	{
		/// <summary>
		/// This is created with each BLL instance, so every method of one instance goes through the
		/// same data-access object.
		/// </summary>
		private readonly _welriLio_Base.DAL.T_ClassSub dal=new _welriLio_Base.DAL.T_ClassSub();
		public T_ClassSub()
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
		public void Add(_welriLio_Base.Model.T_ClassSub model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_ClassSub model)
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
		public _welriLio_Base.Model.T_ClassSub GetModel(string bh)
		{
			return dal.GetModel(bh);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public _welriLio_Base.Model.T_ClassSub GetModelByCache(string bh)
		{
			
			string CacheKey = "T_ClassSubModel-" + bh;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				// If GetModel throws, nothing is cached and null is returned. If only SetCache
				// throws, the loaded model is still returned but not cached.
				try
				{
					objModel = dal.GetModel(bh);
					if (objModel != null)
					{
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (_welriLio_Base.Model.T_ClassSub)objModel;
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
		public List<_welriLio_Base.Model.T_ClassSub> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<_welriLio_Base.Model.T_ClassSub> modelList = new List<_welriLio_Base.Model.T_ClassSub>();
			int rowsCount = ds.Tables[0].Rows.Count;
			if (rowsCount > 0)
			{
				_welriLio_Base.Model.T_ClassSub model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new _welriLio_Base.Model.T_ClassSub();
					// The column is read as ID in upper case. The DataRow indexer throws if no
					// column has that name, and that aborts the whole list.
					if(ds.Tables[0].Rows[n]["ID"].ToString()!="")
					{
						model.ID=int.Parse(ds.Tables[0].Rows[n]["ID"].ToString());
					}
					model.bh= ds.Tables[0].Rows[n]["bh"].ToString();
					model.name= ds.Tables[0].Rows[n]["name"].ToString();
					// String columns are copied without a check, so a null topbh becomes an empty
					// string rather than null.
					model.topbh= ds.Tables[0].Rows[n]["topbh"].ToString();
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
