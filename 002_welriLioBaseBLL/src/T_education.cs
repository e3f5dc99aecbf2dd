/*
 * Forwards adding, updating and loading T_education records, looked up by a string id, to a DAL
 * instance created with this object. Any validation or error handling is left to that DAL.
 */
using System;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// T_education
	/// </summary>
	public class T_education
	{
		private readonly _welriLio_Base.DAL.T_education dal=new _welriLio_Base.DAL.T_education();
		public T_education()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_education model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_education model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_education GetModel(string id)
		{
			return dal.GetModel(id);
		}

		#endregion  BasicMethod
	}
}
