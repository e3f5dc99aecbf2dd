/*
 * A serializable record of a posted entry and its reply; each property stores and returns a
 * private field with no checks. The reply fields sit alongside the entry fields, so one object
 * holds both.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_Guest:实体类
	/// </summary>
	[Serializable]
	public partial class T_Guest
	{
		public T_Guest()
		{}
		#region Model
		private int _id;
		private string _title;
		private string _content;
		private string _addren;
		private DateTime _addtime;
		private string _ip;
		private string _reply;
		/// <summary>
		/// Non-nullable: an entry with no reply keeps DateTime.MinValue here, while reply and
		/// replyRen stay null.
		/// </summary>
		private DateTime _replyTime;
		private string _replyRen;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string title
		{
			set{ _title=value;}
			get{return _title;}
		}
		public string content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public string addren
		{
			set{ _addren=value;}
			get{return _addren;}
		}
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public string ip
		{
			set{ _ip=value;}
			get{return _ip;}
		}
		public string reply
		{
			set{ _reply=value;}
			get{return _reply;}
		}
		public DateTime replyTime
		{
			set{ _replyTime=value;}
			get{return _replyTime;}
		}
		public string replyRen
		{
			set{ _replyRen=value;}
			get{return _replyRen;}
		}
		#endregion Model

	}
}
