/*
 * A serializable record whose properties only store and return private fields, with no checks
 * between them, so chargetype, Electron, DayOrIntegral, EndTime and Use can be set in any
 * combination.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_Electron:实体类
	/// </summary>
	[Serializable]
	public partial class T_Electron
	{
		public T_Electron()
		{}
		#region Model
		private int _id;
		private string _chargetype;
		private string _Electron;
		private float _DayOrIntegral;
		/// <summary>
		/// A non-nullable DateTime, so an end time never assigned reads as DateTime.MinValue, not
		/// null.
		/// </summary>
		private DateTime _EndTime;
		private int _Use;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string chargetype
		{
			set{ _chargetype=value;}
			get{return _chargetype;}
		}
		public string Electron
		{
			set{ _Electron=value;}
			get{return _Electron;}
		}
		public float DayOrIntegral
		{
			set{ _DayOrIntegral=value;}
			get{return _DayOrIntegral;}
		}
		public DateTime EndTime
		{
			set{ _EndTime=value;}
			get{return _EndTime;}
		}
		/// <summary>
		/// 0 = not yet used, 1 = used.
		/// </summary>
		public int Use
		{
			// The setter accepts any int; nothing in this class holds the value to the two the
			// summary lists.
			set{ _Use=value;}
			get{return _Use;}
		}
		#endregion Model

	}
}
