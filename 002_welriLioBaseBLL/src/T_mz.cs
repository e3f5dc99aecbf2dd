/*
 * Passes T_mz records, keyed by the integer id, between callers and a data-access object that each
 * instance creates for itself. GetModelByCache looks for "T_mzModel-" plus id in a cache. On a
 * miss it loads the model and stores it for ModelCache minutes, but only when one is found.
 * GetModelList maps the first table of GetList into models, copying Bh, Name and T6C1 through T6C3
 * as text and parsing id and T6N1 through T6N3 as integers.
 */
using System;
using System.Data;
using System.Collections.Generic;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// 业务逻辑类T_mz 的摘要说明。
	/// </summary>
	public class T_mz
	{
		/// <summary>
		/// All methods of an instance use this single data-access object.
		/// </summary>
		private readonly _welriLio_Base.DAL.T_mz dal=new _welriLio_Base.DAL.T_mz();
		public T_mz()
		{}
		#region  BasicMethod


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_mz model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_mz model)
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
		public _welriLio_Base.Model.T_mz GetModel(int id)
		{
			return dal.GetModel(id);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public _welriLio_Base.Model.T_mz GetModelByCache(int id)
		{
			
			// With id 42, the key is "T_mzModel-42".
			string CacheKey = "T_mzModel-" + id;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				try
				{
					// A null result is not cached, and an exception from GetModel is swallowed, so
					// a failed lookup returns null instead of throwing.
					objModel = dal.GetModel(id);
					if (objModel != null)
					{
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (_welriLio_Base.Model.T_mz)objModel;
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
		public List<_welriLio_Base.Model.T_mz> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<_welriLio_Base.Model.T_mz> modelList = new List<_welriLio_Base.Model.T_mz>();
			int rowsCount = ds.Tables[0].Rows.Count;
			if (rowsCount > 0)
			{
				_welriLio_Base.Model.T_mz model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new _welriLio_Base.Model.T_mz();
					// An empty cell text, which is what a database null gives, leaves id at its
					// default instead of reaching int.Parse.
					if(ds.Tables[0].Rows[n]["id"].ToString()!="")
					{
						model.id=int.Parse(ds.Tables[0].Rows[n]["id"].ToString());
					}
					model.Bh= ds.Tables[0].Rows[n]["Bh"].ToString();
					model.Name= ds.Tables[0].Rows[n]["Name"].ToString();
					model.T6C1= ds.Tables[0].Rows[n]["T6C1"].ToString();
					model.T6C2= ds.Tables[0].Rows[n]["T6C2"].ToString();
					model.T6C3= ds.Tables[0].Rows[n]["T6C3"].ToString();
					// T6N1 through T6N3 are each checked separately, so one null column does not
					// affect the others. Non-numeric text still throws.
					if(ds.Tables[0].Rows[n]["T6N1"].ToString()!="")
					{
						model.T6N1=int.Parse(ds.Tables[0].Rows[n]["T6N1"].ToString());
					}
					if(ds.Tables[0].Rows[n]["T6N2"].ToString()!="")
					{
						model.T6N2=int.Parse(ds.Tables[0].Rows[n]["T6N2"].ToString());
					}
					if(ds.Tables[0].Rows[n]["T6N3"].ToString()!="")
					{
						model.T6N3=int.Parse(ds.Tables[0].Rows[n]["T6N3"].ToString());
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
			// This reuses GetList, so it returns the data layer's DataSet for an empty filter
			// without mapping it to models.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
