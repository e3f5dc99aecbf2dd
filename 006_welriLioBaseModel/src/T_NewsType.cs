/*
 * A serializable record of an int type_id, a string type_name and an int type_sort. Because
 * type_sort defaults to 0, types never given a sort value all tie at 0 when ordered by it.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_NewsType:实体类
	/// </summary>
	[Serializable]
	public partial class T_NewsType
	{
		public T_NewsType()
		{}
		#region Model
		private int _type_id;
		private string _type_name;
		private int _type_sort;
		public int type_id
		{
			set{ _type_id=value;}
			get{return _type_id;}
		}
		public string type_name
		{
			set{ _type_name=value;}
			get{return _type_name;}
		}
		public int type_sort
		{
			set{ _type_sort=value;}
			get{return _type_sort;}
		}
		#endregion Model

	}
}
