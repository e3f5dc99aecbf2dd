/*
 * Handles T_member records, keyed by the string Bh, by passing existence checks, inserts, updates,
 * deletes and lookups to a data-access object created with each instance. GetModelByCache keeps
 * found models in a cache under "T_memberModel-" plus Bh for ModelCache minutes. A cached entry is
 * not removed by Update or Delete in this class. GetModelList builds one model per row of the
 * first table from GetList. It copies text columns as they are and parses the numeric and date
 * columns only when their cells are not empty.
 */
using System;
using System.Data;
using System.Collections.Generic;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// 业务逻辑类T_member 的摘要说明。
	/// </summary>
	public class T_member
	{
		/// <summary>
		/// One data-access object is created per BLL instance and used by every method.
		/// </summary>
		private readonly _welriLio_Base.DAL.T_member dal=new _welriLio_Base.DAL.T_member();
		public T_member()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string Bh)
		{
			// The result is whatever the data layer reports for this Bh. No cache is consulted
			// here, so it can disagree with GetModelByCache while an entry is still cached.
			return dal.Exists(Bh);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_member model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_member model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string Bh)
		{
			
			dal.Delete(Bh);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_member GetModel(string Bh)
		{
			return dal.GetModel(Bh);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public _welriLio_Base.Model.T_member GetModelByCache(string Bh)
		{
			
			// The key joins the prefix and Bh directly, so a Bh of "M01" is cached as
			// "T_memberModel-M01".
			string CacheKey = "T_memberModel-" + Bh;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				// Any exception from loading or caching is discarded. A failed load returns null,
				// and a failed SetCache still returns the loaded model.
				try
				{
					objModel = dal.GetModel(Bh);
					if (objModel != null)
					{
						// ModelCache is read on each miss, so a configuration change affects the
						// next entry stored without affecting entries already cached.
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (_welriLio_Base.Model.T_member)objModel;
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
		public List<_welriLio_Base.Model.T_member> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<_welriLio_Base.Model.T_member> modelList = new List<_welriLio_Base.Model.T_member>();
			// Only the first table is read. A result with zero rows gives an empty list rather
			// than null.
			int rowsCount = ds.Tables[0].Rows.Count;
			if (rowsCount > 0)
			{
				_welriLio_Base.Model.T_member model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new _welriLio_Base.Model.T_member();
					if(ds.Tables[0].Rows[n]["id"].ToString()!="")
					{
						model.id=int.Parse(ds.Tables[0].Rows[n]["id"].ToString());
					}
					model.email= ds.Tables[0].Rows[n]["email"].ToString();
					model.Tel= ds.Tables[0].Rows[n]["Tel"].ToString();
					model.address= ds.Tables[0].Rows[n]["address"].ToString();
					model.Qx= ds.Tables[0].Rows[n]["Qx"].ToString();
					// A null Lastlogin becomes an empty string and is skipped. Unreadable date
					// text makes DateTime.Parse throw and stops the whole list.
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
						// The current culture decides the decimal separator float.Parse accepts
						// for Integral.
						model.Integral=float.Parse(ds.Tables[0].Rows[n]["Integral"].ToString());
					}
					model.popedom= ds.Tables[0].Rows[n]["popedom"].ToString();
					model.Bh= ds.Tables[0].Rows[n]["Bh"].ToString();
					model.UserType= ds.Tables[0].Rows[n]["UserType"].ToString();
					// A null LoginCount keeps the model's default. Text outside the int range
					// makes int.Parse throw.
					if(ds.Tables[0].Rows[n]["LoginCount"].ToString()!="")
					{
						model.LoginCount=int.Parse(ds.Tables[0].Rows[n]["LoginCount"].ToString());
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
					model.About= ds.Tables[0].Rows[n]["About"].ToString();
					// The Class column is copied as text, like About, photo and the other string
					// columns that follow.
					model.Class= ds.Tables[0].Rows[n]["Class"].ToString();
					model.Name= ds.Tables[0].Rows[n]["Name"].ToString();
					model.photo= ds.Tables[0].Rows[n]["photo"].ToString();
					model.RealName= ds.Tables[0].Rows[n]["RealName"].ToString();
					model.sex= ds.Tables[0].Rows[n]["sex"].ToString();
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
			// This goes through GetList with an empty filter, so it matches GetList("") exactly.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
