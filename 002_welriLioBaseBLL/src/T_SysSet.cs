using System;
using _welriLio_Base.Model;
namespace _welriLio_Base.BLL
{
	/// <summary>
	/// T_SysSet
	/// </summary>
	public class T_SysSet
	{
		private readonly _welriLio_Base.DAL.T_SysSet dal=new _welriLio_Base.DAL.T_SysSet();
		public T_SysSet()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(_welriLio_Base.Model.T_SysSet model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(_welriLio_Base.Model.T_SysSet model)
		{
			dal.Update(model);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string bh)
		{
			dal.Delete(bh);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public _welriLio_Base.Model.T_SysSet GetModel(string bh)
		{
			return dal.GetModel(bh);
		}

		#endregion  BasicMethod
	}
}
