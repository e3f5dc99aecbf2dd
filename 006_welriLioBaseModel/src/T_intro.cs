/*
 * A serializable record of an int id, two strings, bh and Intro_Bh, and an addtime; each property
 * stores and returns its field as assigned, and addtime defaults to DateTime.MinValue.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_intro:实体类
	/// </summary>
	[Serializable]
	public partial class T_intro
	{
		public T_intro()
		{}
		#region Model
		private int _id;
		private string _bh;
		private string _Intro_Bh;
		private DateTime _addtime;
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
		public string Intro_Bh
		{
			set{ _Intro_Bh=value;}
			get{return _Intro_Bh;}
		}
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		#endregion Model

	}
}
