/*
 * Has the same shape as T_mz, with T9 in place of T6: an int Id, strings Bh, Name and T9C1 to
 * T9C3, and ints T9N1 to T9N3. Each is a property over a private field that stores and returns the
 * value unchanged. The constructor sets nothing, and the class is Serializable and partial.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_zjlb:实体类
	/// </summary>
	[Serializable]
	public partial class T_zjlb
	{
		public T_zjlb()
		{}
		#region Model
		private int _Id;
		private string _Bh;
		private string _Name;
		private string _T9C1;
		private string _T9C2;
		private string _T9C3;
		private int _T9N1;
		private int _T9N2;
		private int _T9N3;
		public int Id
		{
			set{ _Id=value;}
			get{return _Id;}
		}
		public string Bh
		{
			set{ _Bh=value;}
			get{return _Bh;}
		}
		public string Name
		{
			set{ _Name=value;}
			get{return _Name;}
		}
		public string T9C1
		{
			set{ _T9C1=value;}
			get{return _T9C1;}
		}
		public string T9C2
		{
			set{ _T9C2=value;}
			get{return _T9C2;}
		}
		public string T9C3
		{
			set{ _T9C3=value;}
			get{return _T9C3;}
		}
		public int T9N1
		{
			set{ _T9N1=value;}
			get{return _T9N1;}
		}
		public int T9N2
		{
			set{ _T9N2=value;}
			get{return _T9N2;}
		}
		public int T9N3
		{
			set{ _T9N3=value;}
			get{return _T9N3;}
		}
		#endregion Model

	}
}
