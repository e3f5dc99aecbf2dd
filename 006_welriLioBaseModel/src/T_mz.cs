/*
 * Holds nine values as get/set properties over private fields with no validation: an int id, five
 * strings and three ints. The constructor assigns nothing, so the ints read 0 and the strings null
 * until set. [Serializable] lets binary serialization copy the fields by name.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_mz:实体类
	/// </summary>
	[Serializable]
	public partial class T_mz
	{
		public T_mz()
		{}
		#region Model
		private int _id;
		private string _Bh;
		private string _Name;
		private string _T6C1;
		private string _T6C2;
		private string _T6C3;
		private int _T6N1;
		private int _T6N2;
		private int _T6N3;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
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
		public string T6C1
		{
			set{ _T6C1=value;}
			get{return _T6C1;}
		}
		public string T6C2
		{
			set{ _T6C2=value;}
			get{return _T6C2;}
		}
		public string T6C3
		{
			set{ _T6C3=value;}
			get{return _T6C3;}
		}
		public int T6N1
		{
			set{ _T6N1=value;}
			get{return _T6N1;}
		}
		public int T6N2
		{
			set{ _T6N2=value;}
			get{return _T6N2;}
		}
		public int T6N3
		{
			set{ _T6N3=value;}
			get{return _T6N3;}
		}
		#endregion Model

	}
}
