/*
 * Forwards add, update, delete and lookup calls for T_SendEmailList records, keyed by the integer
 * id, to a data-access object held by each instance. GetModelByCache checks a cache under
 * "T_SendEmailListModel-" plus id, and on a miss it loads the record and caches it for ModelCache
 * minutes when it exists. GetModelList copies each row of the first table of GetList into a model
 * field by field. String columns are copied directly. Numeric and date columns are parsed only
 * when their cell text is not empty.
 */
using System;
using System.Data;
using System.Collections.Generic;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// 业务逻辑类T_SendEmailList 的摘要说明。
	/// </summary>
	public class T_SendEmailList
	{
		/// <summary>
		/// Created once per BLL instance and used by every method below.
		/// </summary>
		private readonly _welriLio_Base.DAL.T_SendEmailList dal=new _welriLio_Base.DAL.T_SendEmailList();
		public T_SendEmailList()
		{}
		#region  BasicMethod


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_SendEmailList model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_SendEmailList model)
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
		public _welriLio_Base.Model.T_SendEmailList GetModel(int id)
		{
			return dal.GetModel(id);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public _welriLio_Base.Model.T_SendEmailList GetModelByCache(int id)
		{
			
			string CacheKey = "T_SendEmailListModel-" + id;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			// On a miss the record is loaded, and it is cached only when found. A missing id
			// therefore reaches the data layer on every call.
			if (objModel == null)
			{
				try
				{
					objModel = dal.GetModel(id);
					if (objModel != null)
					{
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						// The expiry is absolute: with ModelCache set to 15, the entry lapses 15
						// minutes after it was stored, however often it is read.
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (_welriLio_Base.Model.T_SendEmailList)objModel;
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
		public List<_welriLio_Base.Model.T_SendEmailList> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<_welriLio_Base.Model.T_SendEmailList> modelList = new List<_welriLio_Base.Model.T_SendEmailList>();
			// Only the first table is used, and the loop runs once for each of its rows.
			int rowsCount = ds.Tables[0].Rows.Count;
			if (rowsCount > 0)
			{
				_welriLio_Base.Model.T_SendEmailList model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new _welriLio_Base.Model.T_SendEmailList();
					if(ds.Tables[0].Rows[n]["id"].ToString()!="")
					{
						model.id=int.Parse(ds.Tables[0].Rows[n]["id"].ToString());
					}
					model.email= ds.Tables[0].Rows[n]["email"].ToString();
					model.Tel= ds.Tables[0].Rows[n]["Tel"].ToString();
					model.address= ds.Tables[0].Rows[n]["address"].ToString();
					model.Qx= ds.Tables[0].Rows[n]["Qx"].ToString();
					// A null Lastlogin leaves the field at its default. Text that DateTime.Parse
					// cannot read under the current culture throws, and no list is returned.
					if(ds.Tables[0].Rows[n]["Lastlogin"].ToString()!="")
					{
						model.Lastlogin=DateTime.Parse(ds.Tables[0].Rows[n]["Lastlogin"].ToString());
					}
					model.Mark= ds.Tables[0].Rows[n]["Mark"].ToString();
					model.ActiveDB= ds.Tables[0].Rows[n]["ActiveDB"].ToString();
					if(ds.Tables[0].Rows[n]["addtime"].ToString()!="")
					{
						model.addtime=DateTime.Parse(ds.Tables[0].Rows[n]["addtime"].ToString());
					}
					if(ds.Tables[0].Rows[n]["Integral"].ToString()!="")
					{
						// float.Parse also uses the current culture, so the decimal separator in
						// the stored text must match it. For example, "2.5" can fail where the
						// separator is a comma.
						model.Integral=float.Parse(ds.Tables[0].Rows[n]["Integral"].ToString());
					}
					model.popedom= ds.Tables[0].Rows[n]["popedom"].ToString();
					model.Bh= ds.Tables[0].Rows[n]["Bh"].ToString();
					// score and examcount follow the same empty-check pattern, so a null in either
					// column leaves that field at its default.
					if(ds.Tables[0].Rows[n]["score"].ToString()!="")
					{
						model.score=float.Parse(ds.Tables[0].Rows[n]["score"].ToString());
					}
					if(ds.Tables[0].Rows[n]["examcount"].ToString()!="")
					{
						model.examcount=int.Parse(ds.Tables[0].Rows[n]["examcount"].ToString());
					}
					model.paymode= ds.Tables[0].Rows[n]["paymode"].ToString();
					model.payaddress= ds.Tables[0].Rows[n]["payaddress"].ToString();
					model.paypost= ds.Tables[0].Rows[n]["paypost"].ToString();
					model.payname= ds.Tables[0].Rows[n]["payname"].ToString();
					model.paystart= ds.Tables[0].Rows[n]["paystart"].ToString();
					if(ds.Tables[0].Rows[n]["endtime"].ToString()!="")
					{
						model.endtime=DateTime.Parse(ds.Tables[0].Rows[n]["endtime"].ToString());
					}
					model.Name= ds.Tables[0].Rows[n]["Name"].ToString();
					model.RealName= ds.Tables[0].Rows[n]["RealName"].ToString();
					model.sex= ds.Tables[0].Rows[n]["sex"].ToString();
					// Pwd is copied as stored, like every other string column in this mapping.
					model.Pwd= ds.Tables[0].Rows[n]["Pwd"].ToString();
					model.zj_type= ds.Tables[0].Rows[n]["zj_type"].ToString();
					model.zj_bh= ds.Tables[0].Rows[n]["zj_bh"].ToString();
					model.qq= ds.Tables[0].Rows[n]["qq"].ToString();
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
			// The empty filter passes through GetList, so this returns whatever the data layer
			// gives for an empty where-string.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
