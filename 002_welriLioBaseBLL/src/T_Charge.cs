/*
 * Wraps a data-access object for charge records and passes it reads, inserts, updates and deletes
 * by integer id. GetModelByCache checks a shared cache first and loads and stores the record only
 * on a miss. GetModelList turns the first table of a filtered query into typed models: integer,
 * float and date columns are parsed only when their text is non-empty, and text columns are copied
 * as they are.
 */
using System;
using System.Data;
using System.Collections.Generic;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// T_Charge
	/// </summary>
	public class T_Charge
	{
		/// <summary>
		/// This is the only state the class holds. Every call is forwarded to this per-instance
		/// data-access object.
		/// </summary>
		private readonly _welriLio_Base.DAL.T_Charge dal=new _welriLio_Base.DAL.T_Charge();
		public T_Charge()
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
		public void Add(_welriLio_Base.Model.T_Charge model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_Charge model)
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
		public _welriLio_Base.Model.T_Charge GetModel(int id)
		{
			
			return dal.GetModel(id);
		}

		/// <summary>
		/// 得到一个对象实体，带缓存
		/// </summary>
		public _welriLio_Base.Model.T_Charge GetModelByCache(int id)
		{
			
			// For id 7 the key is "T_ChargeModel-7".
			string CacheKey = "T_ChargeModel-" + id;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			// On a hit, the cached object is returned without touching the data layer. A record
			// that does not exist is never cached, so it is looked up again each time.
			if (objModel == null)
			{
				// Exceptions from the load, the ModelCache setting or the cache write are
				// swallowed. The result is then null, or the loaded but uncached model.
				try
				{
					objModel = dal.GetModel(id);
					if (objModel != null)
					{
						// The setting gives the lifetime in minutes. With 10, the entry gets an
						// expiry of now plus 10 minutes, and TimeSpan.Zero is passed as the last
						// argument.
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (_welriLio_Base.Model.T_Charge)objModel;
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
		public List<_welriLio_Base.Model.T_Charge> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<_welriLio_Base.Model.T_Charge> modelList = new List<_welriLio_Base.Model.T_Charge>();
			// Only Tables[0] is used. Zero rows give an empty list.
			int rowsCount = ds.Tables[0].Rows.Count;
			_welriLio_Base.Model.T_Charge model;
			if (rowsCount > 0)
			{
				for (int n = 0; n < rowsCount; n++)
				{
					model = new _welriLio_Base.Model.T_Charge();
					// DBNull turns into "" through ToString, so the check leaves the property
					// unset instead of failing in Parse.
					if(ds.Tables[0].Rows[n]["id"].ToString()!="")
					{
						model.id=int.Parse(ds.Tables[0].Rows[n]["id"].ToString());
					}
					if(ds.Tables[0].Rows[n]["addtime"].ToString()!="")
					{
						model.addtime=DateTime.Parse(ds.Tables[0].Rows[n]["addtime"].ToString());
					}
					// Text columns such as reason, state and Electron take "" for null and are
					// never checked.
					model.reason=ds.Tables[0].Rows[n]["reason"].ToString();
					model.state=ds.Tables[0].Rows[n]["state"].ToString();
					model.Electron=ds.Tables[0].Rows[n]["Electron"].ToString();
					model.bh=ds.Tables[0].Rows[n]["bh"].ToString();
					if(ds.Tables[0].Rows[n]["charge"].ToString()!="")
					{
						// float.Parse turns the text "12.5" into 12.5. It follows the current
						// culture's decimal separator, and text it cannot read throws and stops
						// the whole list.
						model.charge=float.Parse(ds.Tables[0].Rows[n]["charge"].ToString());
					}
					model.chargetype=ds.Tables[0].Rows[n]["chargetype"].ToString();
					if(ds.Tables[0].Rows[n]["old_endtime"].ToString()!="")
					{
						// Both the old and added end times go through DateTime.Parse only when
						// present. An absent one leaves the model's initial value.
						model.old_endtime=DateTime.Parse(ds.Tables[0].Rows[n]["old_endtime"].ToString());
					}
					if(ds.Tables[0].Rows[n]["old_Integral"].ToString()!="")
					{
						model.old_Integral=float.Parse(ds.Tables[0].Rows[n]["old_Integral"].ToString());
					}
					if(ds.Tables[0].Rows[n]["add_endtime"].ToString()!="")
					{
						model.add_endtime=DateTime.Parse(ds.Tables[0].Rows[n]["add_endtime"].ToString());
					}
					if(ds.Tables[0].Rows[n]["add_Integral"].ToString()!="")
					{
						model.add_Integral=float.Parse(ds.Tables[0].Rows[n]["add_Integral"].ToString());
					}
					model.addren=ds.Tables[0].Rows[n]["addren"].ToString();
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
			// Calls GetList with an empty filter string and returns its DataSet as is.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
