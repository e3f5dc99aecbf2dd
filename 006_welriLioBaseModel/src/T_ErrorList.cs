/*
 * A serializable record of one logged entry: the properties only store and return private fields,
 * with no checks. Strings default to null, questionID to 0 and addtime to DateTime.MinValue until
 * set.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_ErrorList:实体类
	/// </summary>
	[Serializable]
	public partial class T_ErrorList
	{
		public T_ErrorList()
		{}
		#region Model
		private int _id;
		private string _bh;
		private int _questionID;
		private string _tablename;
		private string _dbname;
		private string _Msg;
		private DateTime _addtime;
		/// <summary>
		/// A string, not a bool, so whatever text callers store is kept as is and compared only as
		/// text.
		/// </summary>
		private string _check;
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
		public int questionID
		{
			set{ _questionID=value;}
			get{return _questionID;}
		}
		public string tablename
		{
			set{ _tablename=value;}
			get{return _tablename;}
		}
		public string dbname
		{
			set{ _dbname=value;}
			get{return _dbname;}
		}
		public string Msg
		{
			set{ _Msg=value;}
			get{return _Msg;}
		}
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public string check
		{
			set{ _check=value;}
			get{return _check;}
		}
		#endregion Model

	}
}
