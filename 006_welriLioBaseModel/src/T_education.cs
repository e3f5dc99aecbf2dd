using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_education:实体类
	/// </summary>
	[Serializable]
	public partial class T_education
	{
		public T_education()
		{}
		#region Model
		private string _id;
		private string _name;
		/// <summary>
		/// A text key, not a number.
		/// </summary>
		public string id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string name
		{
			set{ _name=value;}
			get{return _name;}
		}
		#endregion Model

	}
}
