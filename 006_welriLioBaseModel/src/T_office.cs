/*
 * Holds twelve values, four ints and eight strings, each behind a property that only stores or
 * returns its private field. Nothing is validated or converted, and the empty constructor leaves
 * every value at its default.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_office:实体类
	/// </summary>
	[Serializable]
	public partial class T_office
	{
		public T_office()
		{}
		#region Model
		private int _Id;
		/// <summary>
		/// These ints can't be null, so a value that was never set reads 0, the same as a stored 0.
		/// </summary>
		private int _T7N1;
		private int _T7N2;
		private int _T7N3;
		private string _Bmbh;
		private string _Bmname;
		private string _Head;
		private string _Telephone;
		private string _Address;
		private string _T7C1;
		private string _T7C2;
		private string _T7C3;
		public int Id
		{
			set{ _Id=value;}
			get{return _Id;}
		}
		public int T7N1
		{
			set{ _T7N1=value;}
			get{return _T7N1;}
		}
		public int T7N2
		{
			set{ _T7N2=value;}
			get{return _T7N2;}
		}
		public int T7N3
		{
			set{ _T7N3=value;}
			get{return _T7N3;}
		}
		public string Bmbh
		{
			set{ _Bmbh=value;}
			get{return _Bmbh;}
		}
		public string Bmname
		{
			set{ _Bmname=value;}
			get{return _Bmname;}
		}
		public string Head
		{
			set{ _Head=value;}
			get{return _Head;}
		}
		public string Telephone
		{
			set{ _Telephone=value;}
			get{return _Telephone;}
		}
		public string Address
		{
			set{ _Address=value;}
			get{return _Address;}
		}
		public string T7C1
		{
			set{ _T7C1=value;}
			get{return _T7C1;}
		}
		public string T7C2
		{
			set{ _T7C2=value;}
			get{return _T7C2;}
		}
		public string T7C3
		{
			set{ _T7C3=value;}
			get{return _T7C3;}
		}
		#endregion Model

	}
}
