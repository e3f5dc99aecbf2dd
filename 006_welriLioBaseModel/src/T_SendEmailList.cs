/*
 * A serializable record whose properties only store and return private fields, with no checks.
 * Most members match T_member in name and type, from email through qq. It adds float score and int
 * examcount and lacks UserType, LoginCount, About, Class, photo and LastUpdate. No conversion
 * between the two types exists here, so copying between them goes property by property, and the
 * fields without a counterpart are left at their defaults.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_SendEmailList:实体类
	/// </summary>
	[Serializable]
	public partial class T_SendEmailList
	{
		public T_SendEmailList()
		{}
		#region Model
		private int _id;
		private string _email;
		private string _Tel;
		private string _address;
		private string _Qx;
		/// <summary>
		/// Lastlogin, addtime and endtime are non-nullable, so a never-set time reads as
		/// DateTime.MinValue, and code cannot tell "never" from that value by a null check.
		/// </summary>
		private DateTime _Lastlogin;
		private string _Mark;
		private string _ActiveDB;
		private DateTime _addtime;
		/// <summary>
		/// A float, as in T_member; casting it into T_ApplyCash's int Integral truncates, turning
		/// 7.8f into 7.
		/// </summary>
		private float _Integral;
		private string _popedom;
		private string _Bh;
		/// <summary>
		/// A float, unlike T_Score.examcount's int neighbour here, which is int; float holds about
		/// seven significant digits.
		/// </summary>
		private float _score;
		private int _examcount;
		private string _paymode;
		private string _payaddress;
		private string _paypost;
		private string _payname;
		/// <summary>
		/// paystart is a string, not a DateTime, so sorting or comparing it is done as text: "10"
		/// orders before "9".
		/// </summary>
		private string _paystart;
		private DateTime _endtime;
		private string _Name;
		private string _RealName;
		private string _sex;
		private string _Pwd;
		private string _zj_type;
		private string _zj_bh;
		private string _qq;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string email
		{
			set{ _email=value;}
			get{return _email;}
		}
		public string Tel
		{
			set{ _Tel=value;}
			get{return _Tel;}
		}
		public string address
		{
			set{ _address=value;}
			get{return _address;}
		}
		public string Qx
		{
			set{ _Qx=value;}
			get{return _Qx;}
		}
		public DateTime Lastlogin
		{
			set{ _Lastlogin=value;}
			get{return _Lastlogin;}
		}
		public string Mark
		{
			set{ _Mark=value;}
			get{return _Mark;}
		}
		public string ActiveDB
		{
			set{ _ActiveDB=value;}
			get{return _ActiveDB;}
		}
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public float Integral
		{
			set{ _Integral=value;}
			get{return _Integral;}
		}
		public string popedom
		{
			set{ _popedom=value;}
			get{return _popedom;}
		}
		public string Bh
		{
			set{ _Bh=value;}
			get{return _Bh;}
		}
		public float score
		{
			set{ _score=value;}
			get{return _score;}
		}
		public int examcount
		{
			set{ _examcount=value;}
			get{return _examcount;}
		}
		public string paymode
		{
			set{ _paymode=value;}
			get{return _paymode;}
		}
		public string payaddress
		{
			set{ _payaddress=value;}
			get{return _payaddress;}
		}
		public string paypost
		{
			set{ _paypost=value;}
			get{return _paypost;}
		}
		public string payname
		{
			set{ _payname=value;}
			get{return _payname;}
		}
		public string paystart
		{
			set{ _paystart=value;}
			get{return _paystart;}
		}
		public DateTime endtime
		{
			set{ _endtime=value;}
			get{return _endtime;}
		}
		public string Name
		{
			set{ _Name=value;}
			get{return _Name;}
		}
		public string RealName
		{
			set{ _RealName=value;}
			get{return _RealName;}
		}
		public string sex
		{
			set{ _sex=value;}
			get{return _sex;}
		}
		public string Pwd
		{
			set{ _Pwd=value;}
			get{return _Pwd;}
		}
		public string zj_type
		{
			set{ _zj_type=value;}
			get{return _zj_type;}
		}
		public string zj_bh
		{
			set{ _zj_bh=value;}
			get{return _zj_bh;}
		}
		public string qq
		{
			set{ _qq=value;}
			get{return _qq;}
		}
		#endregion Model

	}
}
