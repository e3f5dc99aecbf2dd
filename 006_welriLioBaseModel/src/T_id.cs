/*
 * A serializable record with an int Id, three int fields T4N1 to T4N3 and string fields including
 * T4C1 to T4C3; each property stores and returns its private field with no checks. Field order
 * differs from property order, which binary serialization ignores because it keys on names.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_id:实体类
	/// </summary>
	[Serializable]
	public partial class T_id
	{
		public T_id()
		{}
		#region Model
		private int _Id;
		private string _T4C3;
		/// <summary>
		/// The three T4N fields are int and default to 0, so a value never assigned cannot be told
		/// from a stored 0.
		/// </summary>
		private int _T4N1;
		private int _T4N2;
		private int _T4N3;
		private string _Name;
		private string _Idbh;
		private string _Jm;
		private string _Col008;
		private string _Yzbm;
		private string _Address;
		private string _T4C1;
		private string _T4C2;
		public int Id
		{
			set{ _Id=value;}
			get{return _Id;}
		}
		public string T4C3
		{
			set{ _T4C3=value;}
			get{return _T4C3;}
		}
		public int T4N1
		{
			set{ _T4N1=value;}
			get{return _T4N1;}
		}
		public int T4N2
		{
			set{ _T4N2=value;}
			get{return _T4N2;}
		}
		public int T4N3
		{
			set{ _T4N3=value;}
			get{return _T4N3;}
		}
		public string Name
		{
			set{ _Name=value;}
			get{return _Name;}
		}
		public string Idbh
		{
			set{ _Idbh=value;}
			get{return _Idbh;}
		}
		public string Jm
		{
			set{ _Jm=value;}
			get{return _Jm;}
		}
		public string Col008
		{
			set{ _Col008=value;}
			get{return _Col008;}
		}
		public string Yzbm
		{
			set{ _Yzbm=value;}
			get{return _Yzbm;}
		}
		public string Address
		{
			set{ _Address=value;}
			get{return _Address;}
		}
		public string T4C1
		{
			set{ _T4C1=value;}
			get{return _T4C1;}
		}
		public string T4C2
		{
			set{ _T4C2=value;}
			get{return _T4C2;}
		}
		#endregion Model

	}
}
