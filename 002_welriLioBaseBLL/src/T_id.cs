/*
 * Provides typed access to T_id records, keyed by the integer Id, through a data-access object
 * owned by each instance. Lookups can go straight to the data layer or through GetModelByCache.
 * That method stores a found model under "T_idModel-" plus Id for ModelCache minutes. GetModelList
 * maps the columns of the first table of GetList into models: T4N1 through T4N3 and Id are parsed
 * as integers, and the other columns are copied as text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// 业务逻辑类T_id 的摘要说明。
	/// </summary>
	public class T_id
	{
		/// <summary>
		/// Every method of an instance shares this one data-access object.
		/// </summary>
		private readonly _welriLio_Base.DAL.T_id dal=new _welriLio_Base.DAL.T_id();
		public T_id()
		{}
		#region  BasicMethod


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_id model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_id model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int Id)
		{
			
			dal.Delete(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_id GetModel(int Id)
		{
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public _welriLio_Base.Model.T_id GetModelByCache(int Id)
		{
			
			string CacheKey = "T_idModel-" + Id;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			// A found model is stored for later calls. A null result or an exception in GetModel
			// leaves objModel null, and null is returned.
			if (objModel == null)
			{
				try
				{
					objModel = dal.GetModel(Id);
					if (objModel != null)
					{
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						// The expiry is now plus ModelCache minutes, and the zero span means reads
						// do not extend it.
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (_welriLio_Base.Model.T_id)objModel;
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
		public List<_welriLio_Base.Model.T_id> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<_welriLio_Base.Model.T_id> modelList = new List<_welriLio_Base.Model.T_id>();
			int rowsCount = ds.Tables[0].Rows.Count;
			if (rowsCount > 0)
			{
				_welriLio_Base.Model.T_id model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new _welriLio_Base.Model.T_id();
					// Id is read with a capital I, so a row source that names the column
					// differently makes the indexer throw.
					if(ds.Tables[0].Rows[n]["Id"].ToString()!="")
					{
						model.Id=int.Parse(ds.Tables[0].Rows[n]["Id"].ToString());
					}
					model.T4C3= ds.Tables[0].Rows[n]["T4C3"].ToString();
					// A null T4N1, T4N2 or T4N3 leaves that field at its default. A value such as
					// "12" parses to 12, and non-numeric text throws.
					if(ds.Tables[0].Rows[n]["T4N1"].ToString()!="")
					{
						model.T4N1=int.Parse(ds.Tables[0].Rows[n]["T4N1"].ToString());
					}
					if(ds.Tables[0].Rows[n]["T4N2"].ToString()!="")
					{
						model.T4N2=int.Parse(ds.Tables[0].Rows[n]["T4N2"].ToString());
					}
					if(ds.Tables[0].Rows[n]["T4N3"].ToString()!="")
					{
						model.T4N3=int.Parse(ds.Tables[0].Rows[n]["T4N3"].ToString());
					}
					// Text columns become empty strings when the cell is null, so these fields are
					// never null after mapping.
					model.Name= ds.Tables[0].Rows[n]["Name"].ToString();
					model.Idbh= ds.Tables[0].Rows[n]["Idbh"].ToString();
					model.Jm= ds.Tables[0].Rows[n]["Jm"].ToString();
					model.Col008= ds.Tables[0].Rows[n]["Col008"].ToString();
					model.Yzbm= ds.Tables[0].Rows[n]["Yzbm"].ToString();
					model.Address= ds.Tables[0].Rows[n]["Address"].ToString();
					model.T4C1= ds.Tables[0].Rows[n]["T4C1"].ToString();
					model.T4C2= ds.Tables[0].Rows[n]["T4C2"].ToString();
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
			// This delegates to GetList, so filtering and errors behave exactly as for a GetList
			// call with an empty string.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
