/*
 * Edits one T_Score record through a form with one text box per model field. The first GET loads
 * the record named by a non-blank id parameter. btnAdd_Click checks every box and, if any check
 * fails, shows all problems together through MessageBox.Show and returns. Otherwise it parses the
 * values into a new model and passes it to the BLL Update call. Nothing is saved unless every
 * check passes.
 */
using System; 
using System.Web; 
using System.Web.UI; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
using LTP.Common; 
using _welriLio_Base.Model; 

namespace _welriLio_Base.Web.T_Score 
{ 
	public partial class Modify : System.Web.UI.Page 
	{ 
		protected void Page_Load(object sender, EventArgs e) 
		{ 
			if (!Page.IsPostBack) 
			{ 
				if (Request.Params["id"] != null && Request.Params["id"].Trim() != string.Empty) 
				{ 
					string id = Request.Params["id"]; 
					// int.Parse throws on a non-numeric id; a blank or missing id leaves the form
					// empty.
					ShowInfo(int.Parse(id));
				} 
			} 
		} 
				#region ShowInfo
		private void ShowInfo(int id)
		{
		_welriLio_Base.BLL.T_Score bll=new _welriLio_Base.BLL.T_Score();
		_welriLio_Base.Model.T_Score model=bll.GetModel(id);
		txtid.Text=model.id.ToString();
		txtmulti_user.Text=model.multi_user; 
		txtfill_id.Text=model.fill_id; 
		txtfill_user.Text=model.fill_user; 
		txtread_id.Text=model.read_id; 
		txtread_user.Text=model.read_user; 
		txtcloze_id.Text=model.cloze_id; 
		txtcloze_user.Text=model.cloze_user; 
		txtsimple_id.Text=model.simple_id; 
		txtsimple_user.Text=model.simple_user; 
		// Numeric and date fields are shown with ToString, so their text follows the server's
		// current culture. The Parse calls in btnAdd_Click also use that culture.
		txtscore.Text=model.score.ToString();
		txtbh.Text=model.bh; 
		txtscore_simple.Text=model.score_simple.ToString();
		txttestcount.Text=model.testcount.ToString();
		txtaddtime.Text=model.addtime.ToString();
		txtreason.Text=model.reason; 
		txtpaperbh.Text=model.paperbh; 
		txtpapername.Text=model.papername; 
		txtdbname.Text=model.dbname; 
		txtexamcount.Text=model.examcount.ToString();
		txttruefalse_id.Text=model.truefalse_id; 
		txttruefalse_user.Text=model.truefalse_user; 
		txtsingle_id.Text=model.single_id; 
		txtsingle_user.Text=model.single_user; 
		txtmulti_id.Text=model.multi_id; 
		}
		#endregion ShowInfo
		
		#region btnAdd_Click
		protected void btnAdd_Click(object sender, EventArgs e)
		{
			// Messages are appended rather than returning early, so a form with three bad fields
			// lists all three. Each message ends with a literal backslash-n sequence that is
			// passed on to MessageBox.Show.
			string strErr="";
			if(!PageValidate.IsNumber(txtid.Text))
			{ strErr+="id不是数字！\\n";	}
			if(this.txtmulti_user.Text=="")
			{ strErr+="multi_user不能为空！\\n";	}
			if(this.txtfill_id.Text=="")
			{ strErr+="fill_id不能为空！\\n";	}
			if(this.txtfill_user.Text=="")
			{ strErr+="fill_user不能为空！\\n";	}
			if(this.txtread_id.Text=="")
			{ strErr+="read_id不能为空！\\n";	}
			if(this.txtread_user.Text=="")
			{ strErr+="read_user不能为空！\\n";	}
			if(this.txtcloze_id.Text=="")
			{ strErr+="cloze_id不能为空！\\n";	}
			if(this.txtcloze_user.Text=="")
			{ strErr+="cloze_user不能为空！\\n";	}
			if(this.txtsimple_id.Text=="")
			{ strErr+="simple_id不能为空！\\n";	}
			if(this.txtsimple_user.Text=="")
			{ strErr+="simple_user不能为空！\\n";	}
			// score, score_simple and testcount are checked only for non-empty text. float.Parse
			// below is therefore what rejects a value like abc, by throwing a FormatException.
			if(this.txtscore.Text=="")
			{ strErr+="score不能为空！\\n";	}
			if(this.txtbh.Text=="")
			{ strErr+="bh不能为空！\\n";	}
			if(this.txtscore_simple.Text=="")
			{ strErr+="score_simple不能为空！\\n";	}
			if(this.txttestcount.Text=="")
			{ strErr+="testcount不能为空！\\n";	}
			if(!PageValidate.IsDateTime(txtaddtime.Text))
			{ strErr+="addtime不是时间格式！\\n";	}
			if(this.txtreason.Text=="")
			{ strErr+="reason不能为空！\\n";	}
			if(this.txtpaperbh.Text=="")
			{ strErr+="paperbh不能为空！\\n";	}
			if(this.txtpapername.Text=="")
			{ strErr+="papername不能为空！\\n";	}
			if(this.txtdbname.Text=="")
			{ strErr+="dbname不能为空！\\n";	}
			// examcount gets the same numeric check as id, so its int.Parse below runs only after
			// that check has passed.
			if(!PageValidate.IsNumber(txtexamcount.Text))
			{ strErr+="examcount不是数字！\\n";	}
			if(this.txttruefalse_id.Text=="")
			{ strErr+="truefalse_id不能为空！\\n";	}
			if(this.txttruefalse_user.Text=="")
			{ strErr+="truefalse_user不能为空！\\n";	}
			if(this.txtsingle_id.Text=="")
			{ strErr+="single_id不能为空！\\n";	}
			if(this.txtsingle_user.Text=="")
			{ strErr+="single_user不能为空！\\n";	}
			if(this.txtmulti_id.Text=="")
			{ strErr+="multi_id不能为空！\\n";	}

			if(strErr!="")
			{
				MessageBox.Show(this,strErr);
				return;
			}
		int id=int.Parse(this.txtid.Text);
		string multi_user=this.txtmulti_user.Text;
		string fill_id=this.txtfill_id.Text;
		string fill_user=this.txtfill_user.Text;
		string read_id=this.txtread_id.Text;
		string read_user=this.txtread_user.Text;
		string cloze_id=this.txtcloze_id.Text;
		string cloze_user=this.txtcloze_user.Text;
		string simple_id=this.txtsimple_id.Text;
		string simple_user=this.txtsimple_user.Text;
		float score=float.Parse(this.txtscore.Text);
		string bh=this.txtbh.Text;
		float score_simple=float.Parse(this.txtscore_simple.Text);
		float testcount=float.Parse(this.txttestcount.Text);
		// DateTime.Parse reads the text in the server's current culture, the same format ShowInfo
		// wrote.
		DateTime addtime=DateTime.Parse(this.txtaddtime.Text);
		string reason=this.txtreason.Text;
		string paperbh=this.txtpaperbh.Text;
		string papername=this.txtpapername.Text;
		string dbname=this.txtdbname.Text;
		int examcount=int.Parse(this.txtexamcount.Text);
		string truefalse_id=this.txttruefalse_id.Text;
		string truefalse_user=this.txttruefalse_user.Text;
		string single_id=this.txtsingle_id.Text;
		string single_user=this.txtsingle_user.Text;
		string multi_id=this.txtmulti_id.Text;

		_welriLio_Base.Model.T_Score model=new _welriLio_Base.Model.T_Score();
		// id comes from txtid, so editing that box changes which record Update targets.
		model.id=id;
		model.multi_user=multi_user;
		model.fill_id=fill_id;
		model.fill_user=fill_user;
		model.read_id=read_id;
		model.read_user=read_user;
		model.cloze_id=cloze_id;
		model.cloze_user=cloze_user;
		model.simple_id=simple_id;
		model.simple_user=simple_user;
		model.score=score;
		model.bh=bh;
		model.score_simple=score_simple;
		model.testcount=testcount;
		model.addtime=addtime;
		model.reason=reason;
		model.paperbh=paperbh;
		model.papername=papername;
		model.dbname=dbname;
		model.examcount=examcount;
		model.truefalse_id=truefalse_id;
		model.truefalse_user=truefalse_user;
		model.single_id=single_id;
		model.single_user=single_user;
		model.multi_id=multi_id;

		_welriLio_Base.BLL.T_Score bll=new _welriLio_Base.BLL.T_Score();
		bll.Update(model);
		}
		#endregion  btnAdd_Click


	} 
} 
