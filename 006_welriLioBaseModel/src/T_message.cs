/*
 * A data holder without logic: each property stores and returns its own private field unchanged,
 * and the parameterless constructor sets nothing, leaving the strings null and id at 0.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_message:实体类
	/// </summary>
	[Serializable]
	public partial class T_message
	{
		public T_message()
		{}
		#region Model
		private int _id;
		private string _bh;
		private string _msg;
		private string _mark;
		private string _type;
		/// <summary>
		/// DateTime is a value type, so addtime reads DateTime.MinValue rather than null when it
		/// was never set.
		/// </summary>
		private DateTime _addtime;
		private string _addren;
		private string _ip;
		private string _Reason;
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
		public string msg
		{
			set{ _msg=value;}
			get{return _msg;}
		}
		public string mark
		{
			set{ _mark=value;}
			get{return _mark;}
		}
		public string type
		{
			set{ _type=value;}
			get{return _type;}
		}
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public string addren
		{
			set{ _addren=value;}
			get{return _addren;}
		}
		public string ip
		{
			set{ _ip=value;}
			get{return _ip;}
		}
		public string Reason
		{
			set{ _Reason=value;}
			get{return _Reason;}
		}
		#endregion Model

	}
}
