/*
 * A plain serializable record with an int id and two strings behind get/set properties; the
 * strings stay null and id stays 0 until assigned.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_Class:实体类
	/// </summary>
	[Serializable]
	public partial class T_Class
	{
		public T_Class()
		{}
		#region Model
		private int _id;
		private string _bh;
		private string _name;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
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
		#endregion Model

	}
}
