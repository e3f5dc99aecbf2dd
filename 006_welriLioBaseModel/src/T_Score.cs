/*
 * A serializable record of one scored attempt: each property only stores and returns its private
 * field, with no checks and no computation, so score is not derived from the per-kind fields here.
 * Strings default to null, numbers to 0 and addtime to DateTime.MinValue. The string fields come
 * in name pairs, X_id and X_user, for truefalse, single, multi, fill, read, cloze and simple,
 * beside paper and database names held as strings.
 */
using System;
namespace _welriLio_Base.Model
{
	/// <summary>
	/// T_Score:实体类
	/// </summary>
	[Serializable]
	public partial class T_Score
	{
		public T_Score()
		{}
		#region Model
		private int _id;
		/// <summary>
		/// _multi_user is declared here while its partner _multi_id is declared last, so the pairs
		/// are not adjacent; binary serialization keys on field names, so the order does not affect
		/// saved data.
		/// </summary>
		private string _multi_user;
		private string _fill_id;
		private string _fill_user;
		private string _read_id;
		private string _read_user;
		private string _cloze_id;
		private string _cloze_user;
		private string _simple_id;
		private string _simple_user;
		/// <summary>
		/// score, score_simple and testcount are float while examcount is int; 85.3f widened to
		/// double reads 85.30000305175781, so compare scores with a tolerance rather than ==.
		/// </summary>
		private float _score;
		private string _bh;
		private float _score_simple;
		private float _testcount;
		/// <summary>
		/// A non-nullable DateTime, so an unset value reads as DateTime.MinValue.
		/// </summary>
		private DateTime _addtime;
		private string _reason;
		private string _paperbh;
		private string _papername;
		private string _dbname;
		private int _examcount;
		private string _truefalse_id;
		private string _truefalse_user;
		private string _single_id;
		private string _single_user;
		private string _multi_id;
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string multi_user
		{
			set{ _multi_user=value;}
			get{return _multi_user;}
		}
		public string fill_id
		{
			set{ _fill_id=value;}
			get{return _fill_id;}
		}
		public string fill_user
		{
			set{ _fill_user=value;}
			get{return _fill_user;}
		}
		public string read_id
		{
			set{ _read_id=value;}
			get{return _read_id;}
		}
		public string read_user
		{
			set{ _read_user=value;}
			get{return _read_user;}
		}
		public string cloze_id
		{
			set{ _cloze_id=value;}
			get{return _cloze_id;}
		}
		public string cloze_user
		{
			set{ _cloze_user=value;}
			get{return _cloze_user;}
		}
		public string simple_id
		{
			set{ _simple_id=value;}
			get{return _simple_id;}
		}
		public string simple_user
		{
			set{ _simple_user=value;}
			get{return _simple_user;}
		}
		public float score
		{
			set{ _score=value;}
			get{return _score;}
		}
		public string bh
		{
			set{ _bh=value;}
			get{return _bh;}
		}
		public float score_simple
		{
			set{ _score_simple=value;}
			get{return _score_simple;}
		}
		public float testcount
		{
			set{ _testcount=value;}
			get{return _testcount;}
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
		public string paperbh
		{
			set{ _paperbh=value;}
			get{return _paperbh;}
		}
		public string papername
		{
			set{ _papername=value;}
			get{return _papername;}
		}
		public string dbname
		{
			set{ _dbname=value;}
			get{return _dbname;}
		}
		public int examcount
		{
			set{ _examcount=value;}
			get{return _examcount;}
		}
		public string truefalse_id
		{
			set{ _truefalse_id=value;}
			get{return _truefalse_id;}
		}
		public string truefalse_user
		{
			set{ _truefalse_user=value;}
			get{return _truefalse_user;}
		}
		public string single_id
		{
			set{ _single_id=value;}
			get{return _single_id;}
		}
		public string single_user
		{
			set{ _single_user=value;}
			get{return _single_user;}
		}
		public string multi_id
		{
			set{ _multi_id=value;}
			get{return _multi_id;}
		}
		#endregion Model

	}
}
