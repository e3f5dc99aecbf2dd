/*
 * Passes adding, updating and loading T_office records by integer Id to one DAL instance that this
 * object creates. No data is checked or changed at this level.
 */
using System;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// T_office
	/// </summary>
	public class T_office
	{
		private readonly _welriLio_Base.DAL.T_office dal=new _welriLio_Base.DAL.T_office();
		public T_office()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_office model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_office model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_office GetModel(int Id)
		{
			return dal.GetModel(Id);
		}

		#endregion  BasicMethod
	}
}
