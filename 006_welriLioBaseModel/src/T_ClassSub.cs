/*
 * Same shape as T_Class with ID, bh and name, plus a fourth string, topbh; the properties only
 * store and return their fields, so unassigned strings read as null and ID as 0.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_ClassSub:实体类
	/// </summary>
	[Serializable]
	public partial class T_ClassSub
	{
		public T_ClassSub()
		{}
		#region Model
		private int _ID;
		private string _bh;
		private string _name;
		private string _topbh;
		public int ID
		{
			set{ _ID=value;}
			get{return _ID;}
		}
		public string bh
		{
			set{ _bh=value;}
			get{return _bh;}
		}
		public string name
		{
			set{ _name=value;}
			get{return _name;}
		}
		public string topbh
		{
			set{ _topbh=value;}
			get{return _topbh;}
		}
		#endregion Model

	}
}
