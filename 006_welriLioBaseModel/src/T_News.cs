/*
 * A serializable record of one news item; each property stores and returns a private field with no
 * checks, and addtime-style defaults apply, so publishtime reads DateTime.MinValue until set.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_News:实体类
	/// </summary>
	[Serializable]
	public partial class T_News
	{
		public T_News()
		{}
		#region Model
		private int _title_id;
		/// <summary>
		/// Has the same name and int type as T_NewsType.type_id; nothing in either class enforces a
		/// link between them.
		/// </summary>
		private int _type_id;
		private string _title_name;
		private string _content;
		private DateTime _publishtime;
		private string _publisher;
		public int title_id
		{
			set{ _title_id=value;}
			get{return _title_id;}
		}
		public int type_id
		{
			set{ _type_id=value;}
			get{return _type_id;}
		}
		public string title_name
		{
			set{ _title_name=value;}
			get{return _title_name;}
		}
		public string content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public DateTime publishtime
		{
			set{ _publishtime=value;}
			get{return _publishtime;}
		}
		public string publisher
		{
			set{ _publisher=value;}
			get{return _publisher;}
		}
		#endregion Model

	}
}
