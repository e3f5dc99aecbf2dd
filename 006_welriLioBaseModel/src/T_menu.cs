/*
 * A plain data holder with no logic. Each public property reads or writes its own private field
 * with no check, conversion or event. An object made with the empty constructor therefore has 0 in
 * every int property and null in every string property until something sets them. Because the
 * class is partial, other declarations of T_menu in the same assembly can add members to it.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_menu:实体类
	/// </summary>
	[Serializable]
	public partial class T_menu
	{
		public T_menu()
		{}
		#region Model
		/// <summary>
		/// With [Serializable], binary serialization stores these private fields by their names, so
		/// renaming or retyping one stops data saved earlier from loading back.
		/// </summary>
		private int _id;
		private string _target;
		private string _Add1;
		private string _Add2;
		private int _Add3;
		private int _Add4;
		private string _Add5;
		private string _Add6;
		private int _ShowSort;
		private string _English;
		private string _Chinese;
		private string _Level;
		private string _TopLevel;
		private string _Filename;
		private string _Use;
		private string _Outspread;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string target
		{
			set{ _target=value;}
			get{return _target;}
		}
		public string Add1
		{
			set{ _Add1=value;}
			get{return _Add1;}
		}
		public string Add2
		{
			set{ _Add2=value;}
			get{return _Add2;}
		}
		public int Add3
		{
			set{ _Add3=value;}
			get{return _Add3;}
		}
		public int Add4
		{
			set{ _Add4=value;}
			get{return _Add4;}
		}
		public string Add5
		{
			set{ _Add5=value;}
			get{return _Add5;}
		}
		public string Add6
		{
			set{ _Add6=value;}
			get{return _Add6;}
		}
		public int ShowSort
		{
			set{ _ShowSort=value;}
			get{return _ShowSort;}
		}
		public string English
		{
			set{ _English=value;}
			get{return _English;}
		}
		public string Chinese
		{
			set{ _Chinese=value;}
			get{return _Chinese;}
		}
		public string Level
		{
			set{ _Level=value;}
			get{return _Level;}
		}
		public string TopLevel
		{
			set{ _TopLevel=value;}
			get{return _TopLevel;}
		}
		public string Filename
		{
			set{ _Filename=value;}
			get{return _Filename;}
		}
		public string Use
		{
			set{ _Use=value;}
			get{return _Use;}
		}
		public string Outspread
		{
			set{ _Outspread=value;}
			get{return _Outspread;}
		}
		#endregion Model

	}
}
