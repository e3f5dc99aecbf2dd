/*
 * Carries one record's values in private fields behind public get/set properties; nothing is
 * checked, so each property reads back exactly what was last assigned, or its type's default. The
 * end time and the float amount each come as an old_ and an add_ field, and any arithmetic between
 * them is left to callers.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_Charge:实体类
	/// </summary>
	[Serializable]
	public partial class T_Charge
	{
		public T_Charge()
		{}
		#region Model
		/// <summary>
		/// Starts as null rather than 0; readers must test HasValue or call GetValueOrDefault,
		/// because casting a null int? to int throws.
		/// </summary>
		private int? _id;
		private DateTime _addtime;
		private string _reason;
		private string _state;
		private string _Electron;
		private string _bh;
		/// <summary>
		/// A float keeps about seven significant digits, so 12345.67f is stored as 12345.669921875,
		/// and totals built from these amounts can drift from the decimal figures entered.
		/// </summary>
		private float _charge;
		private string _chargetype;
		private DateTime _old_endtime;
		private float _old_Integral;
		private DateTime _add_endtime;
		private float _add_Integral;
		private string _addren;
		/// <summary>
		/// Nullable: the add page assigns it as int?.
		/// </summary>
		public int? id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public string reason
		{
			set{ _reason=value;}
			get{return _reason;}
		}
		public string state
		{
			set{ _state=value;}
			get{return _state;}
		}
		public string Electron
		{
			set{ _Electron=value;}
			get{return _Electron;}
		}
		public string bh
		{
			set{ _bh=value;}
			get{return _bh;}
		}
		public float charge
		{
			set{ _charge=value;}
			get{return _charge;}
		}
		public string chargetype
		{
			set{ _chargetype=value;}
			get{return _chargetype;}
		}
		public DateTime old_endtime
		{
			set{ _old_endtime=value;}
			get{return _old_endtime;}
		}
		public float old_Integral
		{
			set{ _old_Integral=value;}
			get{return _old_Integral;}
		}
		public DateTime add_endtime
		{
			set{ _add_endtime=value;}
			get{return _add_endtime;}
		}
		public float add_Integral
		{
			set{ _add_Integral=value;}
			get{return _add_Integral;}
		}
		public string addren
		{
			set{ _addren=value;}
			get{return _addren;}
		}
		#endregion Model

	}
}
