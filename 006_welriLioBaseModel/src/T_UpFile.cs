/*
 * A serializable record of one uploaded file entry; each property stores and returns a private
 * field with no checks. Strings default to null and addtime to DateTime.MinValue until set.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_UpFile:实体类
	/// </summary>
	[Serializable]
	public partial class T_UpFile
	{
		public T_UpFile()
		{}
		#region Model
		private int _id;
		private string _FileFrom;
		private string _reason;
		private string _filename;
		private DateTime _addtime;
		private string _addren;
		/// <summary>
		/// A string, like T_ErrorList.check, so any text is accepted and kept as is.
		/// </summary>
		private string _check;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string FileFrom
		{
			set{ _FileFrom=value;}
			get{return _FileFrom;}
		}
		public string reason
		{
			set{ _reason=value;}
			get{return _reason;}
		}
		public string filename
		{
			set{ _filename=value;}
			get{return _filename;}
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
		public string check
		{
			set{ _check=value;}
			get{return _check;}
		}
		#endregion Model

	}
}
