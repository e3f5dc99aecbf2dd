/*
 * Holds eight values, three ints (ID, show, RCount) and five strings, as properties that pass
 * straight through to private fields. With no validation, show and RCount accept any int,
 * negatives included, and the string properties stay null until assigned.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_subject:实体类
	/// </summary>
	[Serializable]
	public partial class T_subject
	{
		public T_subject()
		{}
		#region Model
		private int _ID;
		private string _bh;
		private string _name;
		private string _dbname;
		private int _show;
		private string _topbh;
		private string _filepath;
		private int _RCount;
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
		public string dbname
		{
			set{ _dbname=value;}
			get{return _dbname;}
		}
		public int show
		{
			set{ _show=value;}
			get{return _show;}
		}
		public string topbh
		{
			set{ _topbh=value;}
			get{return _topbh;}
		}
		public string filepath
		{
			set{ _filepath=value;}
			get{return _filepath;}
		}
		public int RCount
		{
			set{ _RCount=value;}
			get{return _RCount;}
		}
		#endregion Model

	}
}
