/*
 * Thin wrapper over the T_message DAL. Add, Update and GetModel by integer id each make one direct
 * call to the DAL object held in a readonly field, and return its results as they are.
 */
using System;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// T_message
	/// </summary>
	public class T_message
	{
		private readonly _welriLio_Base.DAL.T_message dal=new _welriLio_Base.DAL.T_message();
		public T_message()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_message model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_message model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_message GetModel(int id)
		{
			return dal.GetModel(id);
		}

		#endregion  BasicMethod
	}
}
