/*
 * A serializable pair of an int id and an Email string, each returned exactly as assigned, with no
 * check on the address format.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_EmailList:实体类
	/// </summary>
	[Serializable]
	public partial class T_EmailList
	{
		public T_EmailList()
		{}
		#region Model
		private int _id;
		private string _Email;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string Email
		{
			set{ _Email=value;}
			get{return _Email;}
		}
		#endregion Model

	}
}
