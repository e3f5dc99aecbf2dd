/*
 * Holds one record as a plain serializable object: each private field backs one public property
 * with a bare get and set, with no checks or conversion. Binary serialization writes the private
 * fields by name, so renaming one stops data saved earlier from being read back.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_ApplyCash:实体类
	/// </summary>
	[Serializable]
	public partial class T_ApplyCash
	{
		public T_ApplyCash()
		{}
		#region Model
		private int _ID;
		private string _bh;
		private int _cash;
		private int _Integral;
		private string _Mark;
		private DateTime _addtime;
		private string _updatebh;
		private DateTime _updatetime;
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
		public int cash
		{
			set{ _cash=value;}
			get{return _cash;}
		}
		public int Integral
		{
			set{ _Integral=value;}
			get{return _Integral;}
		}
		public string Mark
		{
			set{ _Mark=value;}
			get{return _Mark;}
		}
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public string updatebh
		{
			set{ _updatebh=value;}
			get{return _updatebh;}
		}
		public DateTime updatetime
		{
			set{ _updatetime=value;}
			get{return _updatetime;}
		}
		#endregion Model

	}
}
