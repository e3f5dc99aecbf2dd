/*
 * Forwards adding, updating and loading a T_Guest record by integer id to a single DAL instance
 * held in a readonly field. Results and exceptions come back from the DAL unchanged.
 */
using System;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// T_Guest
	/// </summary>
	public class T_Guest
	{
		private readonly _welriLio_Base.DAL.T_Guest dal=new _welriLio_Base.DAL.T_Guest();
		public T_Guest()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_Guest model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_Guest model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_Guest GetModel(int id)
		{
			return dal.GetModel(id);
		}

		#endregion  BasicMethod
	}
}
