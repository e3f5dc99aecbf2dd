using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_SysSet:实体类
	/// </summary>
	[Serializable]
	public partial class T_SysSet
	{
		/// <summary>
		/// A serializable settings record: int id, strings for name and the value, an int sort and
		/// a string group, each stored and returned as assigned with no checks.
		/// </summary>
		public T_SysSet()
		{}
		#region Model
		private int _id;
		private string _bh;
		private string _name;
		private string _rl;
		private int _sort;
		/// <summary>
		/// group is a contextual keyword only inside query expressions, so it is a legal field and
		/// property name here.
		/// </summary>
		private string _group;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string bh
		{
			set{ _bh=value;}
			get{return _bh;}
		}
		public string name
		{
			set{ _name=value;}
			get{return _name;}
		}
		/// <summary>
		/// The setting's value.
		/// </summary>
		public string rl
		{
			set{ _rl=value;}
			get{return _rl;}
		}
		/// <summary>
		/// Defaults to 0, so settings never given a sort value tie when ordered by it.
		/// </summary>
		public int sort
		{
			set{ _sort=value;}
			get{return _sort;}
		}
		public string group
		{
			set{ _group=value;}
			get{return _group;}
		}
		#endregion Model

	}
}
