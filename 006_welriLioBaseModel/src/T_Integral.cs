/*
 * A serializable record of an int amount with its time and reason; each property only stores and
 * returns its private field.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_Integral:实体类
	/// </summary>
	[Serializable]
	public partial class T_Integral
	{
		public T_Integral()
		{}
		#region Model
		private int _id;
		private string _bh;
		/// <summary>
		/// An int, while T_member.Integral is a float; moving a value across needs an explicit
		/// cast, and (int)12.9f truncates to 12.
		/// </summary>
		private int _integral;
		private DateTime _addtime;
		private string _reason;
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
		public int integral
		{
			set{ _integral=value;}
			get{return _integral;}
		}
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public string reason
		{
			set{ _reason=value;}
			get{return _reason;}
		}
		#endregion Model

	}
}
