/*
 * Handles menu entries through a data-access object. Unlike most of the other wrappers, the
 * lookup, delete and cache key use the English text column, not a number. A single entry can come
 * from a shared cache filled on a miss. GetModelList builds models from the first table of a
 * query, parsing id, Add3, Add4 and ShowSort as integers and copying every other column as text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// T_menu
	/// </summary>
	public class T_menu
	{
		/// <summary>
		/// Every method goes through this per-instance data-access object. The class holds nothing
		/// else.
		/// </summary>
		private readonly _welriLio_Base.DAL.T_menu dal=new _welriLio_Base.DAL.T_menu();
		public T_menu()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string English)
		{
			// Existence is checked by the English text, not by id.
			return dal.Exists(English);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_menu model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_menu model)
		{
			dal.Update(model);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string English)
		{
			
			dal.Delete(English);
		}
	
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_menu GetModel(string English)
		{
			
			return dal.GetModel(English);
		}

		/// <summary>
		/// 得到一个对象实体，带缓存
		/// </summary>
		public _welriLio_Base.Model.T_menu GetModelByCache(string English)
		{
			
			// English "home" gives the key "T_menuModel-home". A null English concatenates as
			// empty, which gives just "T_menuModel-".
			string CacheKey = "T_menuModel-" + English;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			// Only a miss loads from the data layer. An entry that is not found is not cached and
			// is looked up again on each call.
			if (objModel == null)
			{
				// Exceptions from the load, the setting or the cache write are suppressed. Null or
				// the uncached model is returned.
				try
				{
					objModel = dal.GetModel(English);
					if (objModel != null)
					{
						// With a ModelCache of 30 minutes, the expiry passed is now plus 30
						// minutes, and TimeSpan.Zero is the last argument.
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (_welriLio_Base.Model.T_menu)objModel;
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
		public List<_welriLio_Base.Model.T_menu> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<_welriLio_Base.Model.T_menu> modelList = new List<_welriLio_Base.Model.T_menu>();
			// Reads only Tables[0]. Zero rows give an empty list.
			int rowsCount = ds.Tables[0].Rows.Count;
			_welriLio_Base.Model.T_menu model;
			if (rowsCount > 0)
			{
				for (int n = 0; n < rowsCount; n++)
				{
					model = new _welriLio_Base.Model.T_menu();
					// The id column is still mapped here, even though lookups go by English.
					if(ds.Tables[0].Rows[n]["id"].ToString()!="")
					{
						model.id=int.Parse(ds.Tables[0].Rows[n]["id"].ToString());
					}
					model.target=ds.Tables[0].Rows[n]["target"].ToString();
					model.Add1=ds.Tables[0].Rows[n]["Add1"].ToString();
					model.Add2=ds.Tables[0].Rows[n]["Add2"].ToString();
					// Add3 and Add4 are integers and are parsed only when non-empty. Add1, Add2,
					// Add5 and Add6 stay text.
					if(ds.Tables[0].Rows[n]["Add3"].ToString()!="")
					{
						model.Add3=int.Parse(ds.Tables[0].Rows[n]["Add3"].ToString());
					}
					if(ds.Tables[0].Rows[n]["Add4"].ToString()!="")
					{
						model.Add4=int.Parse(ds.Tables[0].Rows[n]["Add4"].ToString());
					}
					model.Add5=ds.Tables[0].Rows[n]["Add5"].ToString();
					model.Add6=ds.Tables[0].Rows[n]["Add6"].ToString();
					if(ds.Tables[0].Rows[n]["ShowSort"].ToString()!="")
					{
						// ShowSort "2" becomes 2. DBNull leaves the model's initial value, and
						// non-numeric text throws.
						model.ShowSort=int.Parse(ds.Tables[0].Rows[n]["ShowSort"].ToString());
					}
					model.English=ds.Tables[0].Rows[n]["English"].ToString();
					model.Chinese=ds.Tables[0].Rows[n]["Chinese"].ToString();
					model.Level=ds.Tables[0].Rows[n]["Level"].ToString();
					model.TopLevel=ds.Tables[0].Rows[n]["TopLevel"].ToString();
					model.Filename=ds.Tables[0].Rows[n]["Filename"].ToString();
					// Use, Outspread, Level and TopLevel are kept as text, with nulls turned into
					// "".
					model.Use=ds.Tables[0].Rows[n]["Use"].ToString();
					model.Outspread=ds.Tables[0].Rows[n]["Outspread"].ToString();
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
			// Passes an empty filter string to GetList.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
