/*
 * Handles score records by passing every call to a matching data-access object keyed by integer
 * id. Single reads can be served from a shared cache that is filled on a miss. GetModelList copies
 * the many text columns of each row straight across and parses the number and date columns only
 * when their text is non-empty. The result holds one model per row of the query's first table.
 */
using System;
using System.Data;
using System.Collections.Generic;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// T_Score
	/// </summary>
	public class T_Score
	{
		/// <summary>
		/// The class's only field is this data-access object, which every method uses.
		/// </summary>
		private readonly _welriLio_Base.DAL.T_Score dal=new _welriLio_Base.DAL.T_Score();
		public T_Score()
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
		public void Add(_welriLio_Base.Model.T_Score model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_Score model)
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
		public _welriLio_Base.Model.T_Score GetModel(int id)
		{
			
			return dal.GetModel(id);
		}

		/// <summary>
		/// 得到一个对象实体，带缓存
		/// </summary>
		public _welriLio_Base.Model.T_Score GetModelByCache(int id)
		{
			
			// For id 9 the key is "T_ScoreModel-9".
			string CacheKey = "T_ScoreModel-" + id;
			object objModel = LTP.Common.DataCache.GetCache(CacheKey);
			// A hit skips the data layer entirely. A record that does not exist is never cached
			// and is looked up again each time.
			if (objModel == null)
			{
				// Any exception in the load, the setting read or the cache write is swallowed. The
				// caller then gets null, or the loaded but uncached model.
				try
				{
					objModel = dal.GetModel(id);
					if (objModel != null)
					{
						// The ModelCache setting is in minutes. With 5, the expiry passed is now
						// plus 5 minutes.
						int ModelCache = LTP.Common.ConfigHelper.GetConfigInt("ModelCache");
						LTP.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (_welriLio_Base.Model.T_Score)objModel;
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
		public List<_welriLio_Base.Model.T_Score> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<_welriLio_Base.Model.T_Score> modelList = new List<_welriLio_Base.Model.T_Score>();
			// Only Tables[0] is read. An empty table gives an empty list.
			int rowsCount = ds.Tables[0].Rows.Count;
			_welriLio_Base.Model.T_Score model;
			if (rowsCount > 0)
			{
				for (int n = 0; n < rowsCount; n++)
				{
					model = new _welriLio_Base.Model.T_Score();
					if(ds.Tables[0].Rows[n]["id"].ToString()!="")
					{
						model.id=int.Parse(ds.Tables[0].Rows[n]["id"].ToString());
					}
					// The id and user text columns for each question group are copied without
					// checks, so nulls become "".
					model.multi_user=ds.Tables[0].Rows[n]["multi_user"].ToString();
					model.fill_id=ds.Tables[0].Rows[n]["fill_id"].ToString();
					model.fill_user=ds.Tables[0].Rows[n]["fill_user"].ToString();
					model.read_id=ds.Tables[0].Rows[n]["read_id"].ToString();
					model.read_user=ds.Tables[0].Rows[n]["read_user"].ToString();
					model.cloze_id=ds.Tables[0].Rows[n]["cloze_id"].ToString();
					model.cloze_user=ds.Tables[0].Rows[n]["cloze_user"].ToString();
					model.simple_id=ds.Tables[0].Rows[n]["simple_id"].ToString();
					model.simple_user=ds.Tables[0].Rows[n]["simple_user"].ToString();
					if(ds.Tables[0].Rows[n]["score"].ToString()!="")
					{
						// score, score_simple and testcount are all parsed as float. "87.5"
						// becomes 87.5, and text the current culture cannot read throws and ends
						// the whole method.
						model.score=float.Parse(ds.Tables[0].Rows[n]["score"].ToString());
					}
					model.bh=ds.Tables[0].Rows[n]["bh"].ToString();
					if(ds.Tables[0].Rows[n]["score_simple"].ToString()!="")
					{
						model.score_simple=float.Parse(ds.Tables[0].Rows[n]["score_simple"].ToString());
					}
					if(ds.Tables[0].Rows[n]["testcount"].ToString()!="")
					{
						model.testcount=float.Parse(ds.Tables[0].Rows[n]["testcount"].ToString());
					}
					// addtime is parsed with the current culture only when present.
					if(ds.Tables[0].Rows[n]["addtime"].ToString()!="")
					{
						model.addtime=DateTime.Parse(ds.Tables[0].Rows[n]["addtime"].ToString());
					}
					model.reason=ds.Tables[0].Rows[n]["reason"].ToString();
					model.paperbh=ds.Tables[0].Rows[n]["paperbh"].ToString();
					model.papername=ds.Tables[0].Rows[n]["papername"].ToString();
					model.dbname=ds.Tables[0].Rows[n]["dbname"].ToString();
					// examcount is parsed as an integer, unlike testcount. "3.0" throws here but
					// would parse in the float columns above.
					if(ds.Tables[0].Rows[n]["examcount"].ToString()!="")
					{
						model.examcount=int.Parse(ds.Tables[0].Rows[n]["examcount"].ToString());
					}
					// The truefalse, single and multi column pairs are copied as text like the
					// other groups.
					model.truefalse_id=ds.Tables[0].Rows[n]["truefalse_id"].ToString();
					model.truefalse_user=ds.Tables[0].Rows[n]["truefalse_user"].ToString();
					model.single_id=ds.Tables[0].Rows[n]["single_id"].ToString();
					model.single_user=ds.Tables[0].Rows[n]["single_user"].ToString();
					model.multi_id=ds.Tables[0].Rows[n]["multi_id"].ToString();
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
			// Forwards an empty filter string to GetList and returns the result unchanged.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
