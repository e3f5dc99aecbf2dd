/*
 * Passes adding, updating and loading a T_Electron record by its string key straight to one DAL
 * instance created with this object. No checks are made here, so empty models or unknown keys
 * behave exactly as the DAL handles them.
 */
using System;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// T_Electron
	/// </summary>
	public class T_Electron
	{
		private readonly _welriLio_Base.DAL.T_Electron dal=new _welriLio_Base.DAL.T_Electron();
		public T_Electron()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_Electron model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_Electron model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_Electron GetModel(string Electron)
		{
			return dal.GetModel(Electron);
		}

		#endregion  BasicMethod
	}
}
