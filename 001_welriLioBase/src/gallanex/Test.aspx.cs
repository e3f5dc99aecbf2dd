/*
 * Builds a randomized exam for the logged-in user on the first request and keeps the answer keys
 * in Session for grading after the form is posted. Page_Load takes the question counts either from
 * the request, when a subject is chosen by hand, or from per-subject settings when FromPaper is
 * present. It caps each count at 50 and stops the page if the question bank is missing, the
 * attempt limit is reached or the account has expired. For each of seven question types with a
 * positive count, it draws approved questions in random order from the subject's database, renders
 * them as HTML tables into lalTestText, and saves parallel id, answer and score arrays under
 * save_* Session keys. Button1_Click hands the posted answers on to result.aspx.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using _welriLio;

namespace gallanex
{
	/// <summary>
	/// Exam page. All generation happens in Page_Load on the first request, and the finished answer
	/// form is posted back through Button1.
	/// </summary>
	public class Test : MyBasePage
	{
		#region 页面申明
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		//科目名称
		protected System.Web.UI.HtmlControls.HtmlGenericControl show_km_name;
		//试题内容
		protected System.Web.UI.HtmlControls.HtmlGenericControl lalTestText;
		//考试时间
		protected System.Web.UI.HtmlControls.HtmlInputText testtime;
		//积分
		protected System.Web.UI.HtmlControls.HtmlInputText textIntegral;
		protected System.Web.UI.WebControls.Button Button1;
		#endregion

		//转义SQL字符串中的单引号
		private static string SqlText(string value)
		{
			// Doubles each single quote so the value can sit inside a '...' SQL literal, so O'Neil
			// becomes O''Neil. A null value becomes an empty string rather than throwing.
			return value==null ? "" : value.Replace("'","''");
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Only the first request builds a paper. A postback skips this block, so it draws no
			// new questions and does not overwrite the Session keys written below. The save_*_id
			// keys are cleared first so that a type with no questions this time does not keep ids
			// from an earlier attempt.
			if(!IsPostBack)
			{
				//重新考试后
				Session["save_truefalse_id"]=null;
				Session["save_single_id"]=null;
				Session["save_multi_id"]=null;
				Session["save_fill_id"]=null;
				Session["save_cloze_id"]=null;
				Session["save_read_id"]=null;
				Session["save_simple_id"]=null;


				// cs supplies the connection strings, the settings lookups (GetSysSet), the
				// single-value queries (SearchID) and question decryption used throughout the
				// page. It is disposed in the cleanup at the end.
				_welriLio.Class_welriLio cs=new Class_welriLio();
				//数据库名
				string dbname="";
				//科目代码
				string Km_dm="";
				//判断每类题量
				string danshu="";
				string multiccount="";
				string fillcount="";
				string truefalsecount="";
				string readcount="";
				string clozecount="";
				string answerscount="";
				string PaperName="";
				string PaperBH="";
				string PaperReadDate="";
				string LimitTime="";
				string str="";
				string testtimestr="";
				//用户编号
				string userbh=Session["admin_name"].ToString();
				string showkmName="";
				string bhcode="";
				string Integral="";
				string years="";
				string pwd="";
				string sql_logintime="";
			  

				//手工选科目
				if(Request.QueryString["FromPaper"]==null)
				{
					// Manual mode takes the subject and all seven counts straight from the
					// request, through either the query string or the form. Each count must parse
					// as an integer later: Convert.ToInt32 turns a missing (null) value into 0,
					// which skips that type, and throws FormatException on non-numeric text.
					Km_dm=Request["read_dbname"];

					// SearchID runs a single-value query on the main connection. The subject's
					// display name is shown on the page and later stored as showpapername.
					showkmName=cs.SearchID(cs.Return_Conn(),"select name from T_subject where dbname='"+SqlText(Km_dm)+"'");
					show_km_name.InnerText=showkmName;

					danshu=Request["singlecount"];  //单选
					multiccount=Request["multicount"]; //多选
					fillcount=Request["fillcount"]; //填空
					truefalsecount=Request["judgecount"];  //判断
					readcount=Request["readcount"];  //阅读理解
					clozecount=Request["clozecount"];  //完形填空
					answerscount=Request["answerscount"];  //简答题

					testtimestr=Request["testtime"];  //考试时间	

					string ans=cs.GetSysSet("TK000011");
					Integral=System.Convert.ToString(Convert.ToDouble(System.Convert.ToInt32(truefalsecount)+System.Convert.ToInt32(danshu)+System.Convert.ToInt32(multiccount)+System.Convert.ToInt32(fillcount)+System.Convert.ToInt32(clozecount)+System.Convert.ToInt32(readcount)+System.Convert.ToInt32(answerscount))/Convert.ToDouble(ans));
				}
				else
				{
					//按试卷设置
					Km_dm=Request.QueryString["read_dbname"].ToString();
					// Paper mode requires both read_dbname and PaperBH in the query string;
					// calling ToString on a missing one throws. PaperBH also selects the
					// paper-specific heading rows from t_style further down.
					PaperBH=Request.QueryString["PaperBH"].ToString();

					showkmName=cs.SearchID(cs.Return_Conn(),"select name from T_subject where dbname='"+SqlText(Km_dm)+"'");
					show_km_name.InnerText=showkmName;

					// In this mode the counts come from per-subject settings keyed by Km_dm. The
					// cloze count is fixed at "0", so the cloze block is always skipped.
					danshu=cs.GetSysSet("EXAM0002",Km_dm);//单选数目
					multiccount=cs.GetSysSet("EXAM0003",Km_dm);//多选数目
					fillcount=cs.GetSysSet("EXAM0004",Km_dm);//填空数目
					truefalsecount=cs.GetSysSet("EXAM0001",Km_dm);//是非数目
					readcount=cs.GetSysSet("EXAM0005",Km_dm);//阅读群组个数
					clozecount="0";// 完形填空每组个数
					answerscount=cs.GetSysSet("EXAM0006",Km_dm);//简答题
					testtimestr=cs.GetSysSet("EXAM0028",Km_dm); //考试时间
				}

				//限制试题在50以下,防止海量开启
				if(System.Convert.ToInt32(truefalsecount)>=50) truefalsecount="50";
				// Every count is capped the same way: 75 becomes "50" and 50 stays "50". Smaller
				// values pass through unchanged, and zero or negative values simply fail the >0
				// test of their block.
				if(System.Convert.ToInt32(danshu)>=50) danshu="50";
				if(System.Convert.ToInt32(multiccount)>=50) multiccount="50";
				if(System.Convert.ToInt32(fillcount)>=50) fillcount="50";
				if(System.Convert.ToInt32(clozecount)>=50) clozecount="50";
				if(System.Convert.ToInt32(readcount)>=50) readcount="50";
				if(System.Convert.ToInt32(answerscount)>=50) answerscount="50";

				//判断是否存在库
				if(cs.Return_Conn(Km_dm)=="NODB")
				{
					// A "NODB" result from Return_Conn(Km_dm) is treated as a missing question
					// bank. The alert closes the window, and Response.End stops the request so
					// nothing below runs.
					Response.Write("<script>alert('题库不存在！')</script>");
					Response.Write("<script> window.close();</script>");
					Response.End();
				}

                //判断考试次数
				string TestCount=cs.SearchID(cs.Return_Conn(),"select count(*) from T_Score where bh='"+SqlText(userbh)+"' and dbname='"+SqlText(Km_dm)+"'");
				string dbs=cs.GetSysSet("EXAM0030",Km_dm);
				if(int.Parse(TestCount)>=int.Parse(dbs))
				{
					Response.Write("<script>alert('您已经考过"+TestCount+"次了！')</script>");
					Response.Write("<script> window.close();</script>");
					Response.End();
				}


				// Subject and counts are saved to Session after clamping, so these keys never hold
				// more than 50 per type. paperbh is an empty string in manual mode.
				Session["dbname"]=Km_dm;

				Session["judgecount"]=truefalsecount;
				Session["singlecount"]=danshu;
				Session["multicount"]=multiccount;
				Session["fillcount"]=fillcount;
				Session["clozecount"]=clozecount;
				Session["readcount"]=readcount;
				Session["simplecount"]=answerscount;
				Session["paperbh"]=PaperBH;
				Session["papername"]=PaperName;

				Session["showpapername"]=showkmName;
				// The exam duration goes both into the testtime input on the page and into
				// Session.
				testtime.Value = testtimestr;
				Session["testtime"]=testtimestr;


 	

				// strset holds every question table under its own name (_TrueFalse, _dan, _multi,
				// _fill, _cloze, _read, _simple). Each type's rows stay addressable after later
				// Fill calls add further tables.
				DataSet strset=new DataSet();
				OleDbDataAdapter OleDA=null;
                
                years=cs.SearchID(cs.Return_Conn(),"select Integral from t_member a where a.bh='"+SqlText(userbh)+"'");
				sql_logintime=cs.SearchID(cs.Return_Conn(),"select endtime from t_member a where a.bh='"+SqlText(userbh)+"'");
				//验证账号使用期限

				if(Convert.ToDateTime(sql_logintime)<DateTime.Now)
				{
					// endtime from t_member must parse as a DateTime. If the account's end time is
					// earlier than now, the user sees an alert, the window closes and the request
					// ends.
					Response.Write("<script>alert('账号使用已过期，请与管理员联系！') ;window.close();</script>");
					Response.End();
				}


				// One connection to the subject's own database serves the t_style lookup and every
				// question and option query below. It is opened here and disposed in the cleanup
				// at the end.
				OleDbConnection myconn=new OleDbConnection(cs.Return_Conn(Km_dm));
				myconn.Open();
 
				DataSet style=new DataSet();
				// Fetches up to six heading rows: those whose class equals this paper number plus
				// the default rows with class '-1'. Rows are ordered by numeric class descending,
				// so a paper number above -1 sorts ahead of the defaults. Rows[0] through Rows[5]
				// become the headings for true/false, single, multiple, fill, reading and
				// short-answer, in that order. If fewer rows exist than a block needs, that block
				// throws when it indexes the missing row.
				str="select top 6 * from t_style where class='"+SqlText(PaperBH)+"' or class='-1' order by cint(class) desc,sort asc";
				OleDA=new OleDbDataAdapter(str,myconn);
				OleDA.Fill(style,"t_style");

				//生成字符串
				StringBuilder re_str=new StringBuilder(10000);
				
				String sqlRand = "";
				String sqlOrdSet;
                //排序类型
                string sortType = cs.GetSysSet("EXAM0031", Km_dm);
				sqlOrdSet = ""; 
				//用排序算法产生随机数
				if (sortType == "0") {
					// The random expression becomes the ORDER BY key of every question query. Sort
					// type "1" uses Rnd(id); any other value, "0" included, uses
					// Rnd(-1*id*time()), which mixes the current time into each row's key so the
					// draw changes between runs.
					sqlOrdSet = "  Rnd(-1*id*time()) "; //默认排序
				} else if (sortType == "1") {
					sqlOrdSet = "   Rnd(id) ";
				} else{
					sqlOrdSet = "  Rnd(-1*id*time()) ";
				}   
				
				//1判断题/*******************************************判断题开始*****************************/
				if(System.Convert.ToInt32(truefalsecount)>0)
				{
					//取判断题
					string ken=cs.GetSysSet("EXAM0013",Km_dm);
					// Three per-type settings, ken, examclass and diff, each add an equality
					// filter only when non-empty. For example, examclass "2" with the other two
					// empty gives sqlRand = " and examclass='2'". The same pattern repeats, with
					// different setting keys, for every type except cloze.
					string examclass=cs.GetSysSet("EXAM0007",Km_dm);
					string diff=cs.GetSysSet("EXAM0019",Km_dm);

					sqlRand = "";
					if(examclass!="")
					{
						sqlRand+=" and examclass='"+examclass+"'";
					}
					if(ken!="")
					{
						sqlRand+=" and ken='"+ken+"'";
					}
					if (diff != "")
					{
						sqlRand+=" and diff='"+diff+"'";
					}

					// Produces a query such as select top 10 * from question_TrueFalse where
					// check='已审核' and examclass='2' ORDER BY Rnd(-1*id*time()). It returns only
					// approved questions, in random order, limited to the requested count.
					str="select top "+truefalsecount+ " * from question_TrueFalse where "+
						" check='已审核' "+sqlRand+" ORDER BY "+sqlOrdSet+ "";
				 
					OleDA=new OleDbDataAdapter(str,myconn);
					OleDA.Fill(strset,"_TrueFalse");
					// If there are fewer approved matches than requested, the browser is sent back
					// and the request ends. Past this check, Rows holds at least truefalsecount
					// rows, so the loop below can index them directly.
					if(strset.Tables["_TrueFalse"].Rows.Count<System.Convert.ToInt32(truefalsecount))
					{
						Response.Write("<script>alert('判断题试题不足！')</script>");
						Response.Write("<script> window.history.go(-1)</script>");  
						Response.End();
					}

					//生成字符串
					re_str.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" id=\"AutoNumber2\" cellpadding=\"0\">");//生成题组
					// The heading text comes from the first t_style row, followed by the question
					// count, such as (共10题).
					re_str.AppendFormat("<tr><td width=\"100%\" height=\"25\" align=\"left\"><b><font size=\"3\" color=\"#000080\">"+style.Tables["t_style"].Rows[0]["Explain"].ToString()+"(共{0}题)</font></b></td></tr>",truefalsecount);  


					// Parallel arrays indexed by display position i. Each holds the id, correct
					// answer and score of the question shown as number i+1, whose inputs are named
					// with suffix i.
					string[] id=new string[System.Convert.ToInt32(truefalsecount)];
					string[] youranswer=new string[System.Convert.ToInt32(truefalsecount)];
					string[] score=new string[System.Convert.ToInt32(truefalsecount)];

					for(int i=0;i<System.Convert.ToInt32(truefalsecount);i++)
					{
						id[i]=strset.Tables["_TrueFalse"].Rows[i]["id"].ToString(); //获取每一个id
						youranswer[i]=strset.Tables["_TrueFalse"].Rows[i]["answer"].ToString();
						score[i]=strset.Tables["_TrueFalse"].Rows[i]["score"].ToString();


						StringBuilder sb=new StringBuilder(1000);
						sb.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" cellpadding=\"0\">");//生

						// Question text is stored encrypted and decrypted with cs.Decrypt before
						// display. The visible number starts at 1, while the field-name index
						// starts at 0.
						sb.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEF\" height=\"20\">&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>", i+1 ,cs.Decrypt(strset.Tables["_TrueFalse"].Rows[i]["question"].ToString(),"CHANGEME")); //题目
						// The two radio buttons share the name truefalse{i} and post Y for √ or N
						// for ×.
						sb.AppendFormat("<tr><td width=\"100%\"  align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\" name=\"truefalse{0}\" value=\"Y\">{1}</td></tr>",i ,"√" ); 
						sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"truefalse{0}\" value=\"N\">{1}</td></tr>", i, "×");  

						sb.AppendFormat("</table>");
						re_str.Append(sb);
					}
					
					// These keys are written only when this type has questions. A type skipped
					// this time keeps the null its id key was given at the top of Page_Load.
					Session["save_truefalse_id"]=id;
					Session["save_truefalse_true"]=youranswer;
					Session["save_truefalse_score"]=score;
				}
				/*******************************************判断题结束*****************************/

				//2单选/*******************************************单选开始*****************************/
				if(System.Convert.ToInt32(danshu)>0)
				{
					//取单选题
					string ken=cs.GetSysSet("EXAM0014",Km_dm);
					// Single-choice filters use their own setting keys but build the same optional
					// ken, examclass and diff conditions.
					string examclass=cs.GetSysSet("EXAM0008",Km_dm);
					string diff=cs.GetSysSet("EXAM0020",Km_dm);

					sqlRand = "";
					if(examclass!="")
					{
						sqlRand+=" and examclass='"+examclass+"'";
					}
					if(ken!="")
					{
						sqlRand+=" and ken='"+ken+"'";
					}
					if (diff != "")
					{
						sqlRand+=" and diff='"+diff+"'";
					}
					str="select top "+danshu+ " * from question_single where "+
						" check='已审核' "+sqlRand+" order by   "+sqlOrdSet;
						 
  
					OleDA=new OleDbDataAdapter(str,myconn);
					OleDA.Fill(strset,"_dan");
					// A shortage of approved single-choice questions ends the request, just as the
					// true/false check does.
					if(strset.Tables["_dan"].Rows.Count<System.Convert.ToInt32(danshu))
					{
						Response.Write("<script>alert('单选题试题不足！')</script>");
						Response.Write("<script> window.history.go(-1)</script>");  
						Response.End();
					}

					//生成题组
					re_str.Append("<br>");
					re_str.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" id=\"AutoNumber2\" cellpadding=\"0\">");//生成题组
					// The single-choice heading comes from the second t_style row.
					re_str.AppendFormat("<tr><td width=\"100%\" height=\"25\" align=\"left\"><b><font size=\"3\" color=\"#000080\">"+style.Tables["t_style"].Rows[1]["Explain"].ToString()+"(共{0}题)</font></b></td></tr>",danshu);  

					string[] id=new string[System.Convert.ToInt32(danshu)];
					string[] youranswer=new string[System.Convert.ToInt32(danshu)];
					string[] score=new string[System.Convert.ToInt32(danshu)];


					for(int i=0;i<System.Convert.ToInt32(danshu);i++)
					{
						id[i]=strset.Tables["_dan"].Rows[i]["id"].ToString(); //获取每一个id
						youranswer[i]=strset.Tables["_dan"].Rows[i]["answer"].ToString();
						score[i]=strset.Tables["_dan"].Rows[i]["score"].ToString();


						StringBuilder sb=new StringBuilder(1000);
						sb.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" cellpadding=\"0\">");//生

						sb.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEF\" height=\"20\">&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>", i+1,cs.Decrypt(strset.Tables["_dan"].Rows[i]["question"].ToString(),"CHANGEME")); //题目
						// Options A to D are always rendered. The radio group Dan{i} posts exactly
						// one letter, or nothing if left blank.
						sb.AppendFormat("<tr><td width=\"100%\"  align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\" name=\"Dan{0}\" value=\"A\">A、{1}</td></tr>",i ,strset.Tables["_dan"].Rows[i]["a"] ); //a
						sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"Dan{0}\" value=\"B\">B、{1}</td></tr>", i, strset.Tables["_dan"].Rows[i]["b"]);  //b
						sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"Dan{0}\"  value=\"C\">C、{1}</td></tr>", i, strset.Tables["_dan"].Rows[i]["c"]);  //c 
						sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"Dan{0}\"  value=\"D\">D、{1}</td></tr>", i, strset.Tables["_dan"].Rows[i]["d"]);  //d
						// E and F appear only when their column is non-blank after trimming, so a
						// four-option question can post only A to D.
						if(strset.Tables["_dan"].Rows[i]["e"].ToString().Trim()!="")
						{
							sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"Dan{0}\"  value=\"E\">E、{1}</td></tr>", i, strset.Tables["_dan"].Rows[i]["e"]);  //e
						}
						if(strset.Tables["_dan"].Rows[i]["f"].ToString().Trim()!="")
						{
							sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"Dan{0}\"  value=\"F\">F、{1}</td></tr>", i, strset.Tables["_dan"].Rows[i]["f"]);  //f
						}
						sb.AppendFormat("</table>");
						re_str.Append(sb);
					}
					//保存
					Session["save_single_id"]=id;
					Session["save_single_true"]=youranswer;
					Session["save_single_score"]=score;
				}
				/*******************************************单选结束*****************************/

				//3多选/*******************************************多选开始*****************************/
				if(System.Convert.ToInt32(multiccount)>0)
				{
					//取多选题
					string ken=cs.GetSysSet("EXAM0015",Km_dm);
					// Multiple-choice filters follow the same pattern with their own setting keys.
					string examclass=cs.GetSysSet("EXAM0009",Km_dm);
					string diff=cs.GetSysSet("EXAM0021",Km_dm);

					sqlRand = "";
					if(examclass!="")
					{
						sqlRand+=" and examclass='"+examclass+"'";
					}
					if(ken!="")
					{
						sqlRand+=" and ken='"+ken+"'";
					}
					if (diff != "")
					{
						sqlRand+=" and diff='"+diff+"'";
					}
					str="select top "+multiccount+ " * from question_multi where "+
						" check='已审核' "+sqlRand+" order by "+sqlOrdSet;
						 
 
					OleDA=new OleDbDataAdapter(str,myconn);
					OleDA.Fill(strset,"_multi");
					if(strset.Tables["_multi"].Rows.Count<System.Convert.ToInt32(multiccount))
					{
						Response.Write("<script>alert('多选题试题不足！')</script>");
						Response.Write("<script> window.history.go(-1)</script>");  
						Response.End();
					}

					//生成字符串
					re_str.Append("<br>");
					re_str.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" id=\"AutoNumber2\" cellpadding=\"0\">");//生成题组
					// The multiple-choice heading comes from the third t_style row.
					re_str.AppendFormat("<tr><td width=\"100%\" height=\"25\" align=\"left\"><b><font size=\"3\" color=\"#000080\">"+style.Tables["t_style"].Rows[2]["Explain"].ToString()+"(共{0}题)</font></b></td></tr>",multiccount); 

					string[] id=new string[System.Convert.ToInt32(multiccount)];
					string[] youranswer=new string[System.Convert.ToInt32(multiccount)];
					string[] score=new string[System.Convert.ToInt32(multiccount)];

					for(int i=0;i<System.Convert.ToInt32(multiccount);i++)
					{
						id[i]=strset.Tables["_multi"].Rows[i]["id"].ToString(); //获取每一个id
						youranswer[i]=strset.Tables["_multi"].Rows[i]["answer"].ToString();
						score[i]=strset.Tables["_multi"].Rows[i]["score"].ToString();

						StringBuilder sb=new StringBuilder(1000);
						sb.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" cellpadding=\"0\">");//生

						sb.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEF\" height=\"20\">&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>", i+1 ,cs.Decrypt(strset.Tables["_multi"].Rows[i]["question"].ToString(),"CHANGEME")); //题目
						// All checkboxes for a question share the name multi{i}. When several
						// letters are ticked, ASP.NET reads them as one comma-joined value under
						// that name.
						sb.AppendFormat("<tr><td width=\"100%\"  align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\" name=\"multi{0}\" value=\"A\">A、{1}</td></tr>",i ,strset.Tables["_multi"].Rows[i]["a"] ); //a
						sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"multi{0}\" value=\"B\">B、{1}</td></tr>", i, strset.Tables["_multi"].Rows[i]["b"]);  //b
						sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"multi{0}\"  value=\"C\">C、{1}</td></tr>", i, strset.Tables["_multi"].Rows[i]["c"]);  //c 
						sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"multi{0}\"  value=\"D\">D、{1}</td></tr>", i, strset.Tables["_multi"].Rows[i]["d"]);  //d
						// As with single choice, E and F are rendered only when their columns are
						// non-blank.
						if(strset.Tables["_multi"].Rows[i]["e"].ToString().Trim()!="")
						{
							sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"multi{0}\"  value=\"E\">E、{1}</td></tr>", i, strset.Tables["_multi"].Rows[i]["e"]);  //e
						}
						if(strset.Tables["_multi"].Rows[i]["f"].ToString().Trim()!="")
						{
							sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"multi{0}\"  value=\"F\">F、{1}</td></tr>", i, strset.Tables["_multi"].Rows[i]["f"]);  //f
						}
						sb.AppendFormat("</table>");
						re_str.Append(sb);
					}

					//保存
					Session["save_multi_id"]=id;
					Session["save_multi_true"]=youranswer;
					Session["save_multi_score"]=score;
				}
				/*******************************************多选结束*****************************/


				//4填空/*******************************************填空开始*****************************/
				if(System.Convert.ToInt32(fillcount)>0)
				{
					//取填空题

					string ken=cs.GetSysSet("EXAM0016",Km_dm);
					// Fill-in filters follow the same pattern with their own setting keys.
					string examclass=cs.GetSysSet("EXAM0010",Km_dm);
					string diff=cs.GetSysSet("EXAM0022",Km_dm);

					sqlRand = "";
					if(examclass!="")
					{
						sqlRand+=" and examclass='"+examclass+"'";
					}
					if(ken!="")
					{
						sqlRand+=" and ken='"+ken+"'";
					}
					if (diff != "")
					{
						sqlRand+=" and diff='"+diff+"'";
					}
					str="select top "+fillcount+ " * from question_fill where "+
						" check='已审核' "+sqlRand+" order by "+sqlOrdSet;
						 
 

					OleDA=new OleDbDataAdapter(str,myconn);
					OleDA.Fill(strset,"_fill");
					if(strset.Tables["_fill"].Rows.Count<System.Convert.ToInt32(fillcount))
					{
						Response.Write("<script>alert('填空题试题不足！')</script>");
						Response.Write("<script> window.history.go(-1)</script>");  
						Response.End();
					}
					//生成字符串
					re_str.Append("<br>");
					re_str.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" id=\"AutoNumber2\" cellpadding=\"0\">");//生成题组
					// The fill-in heading comes from the fourth t_style row.
					re_str.AppendFormat("<tr><td width=\"100%\" height=\"25\" align=\"left\"><b><font size=\"3\" color=\"#000080\">"+style.Tables["t_style"].Rows[3]["Explain"].ToString()+"(共{0}题)</font></b></td></tr>",fillcount); 

					string[] id=new string[System.Convert.ToInt32(fillcount)];
					string[] youranswer=new string[System.Convert.ToInt32(fillcount)];
					string[] score=new string[System.Convert.ToInt32(fillcount)];


					for(int i=0;i<System.Convert.ToInt32(fillcount);i++)
					{
						id[i]=strset.Tables["_fill"].Rows[i]["id"].ToString(); //获取每一个id
						youranswer[i]=strset.Tables["_fill"].Rows[i]["answer"].ToString();
						score[i]=strset.Tables["_fill"].Rows[i]["score"].ToString();


						StringBuilder sb=new StringBuilder(1000);
						sb.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" cellpadding=\"0\">");//生

						// Each "111" in the decrypted question text becomes a text box named
						// fill{i}, so "Water boils at 111 degrees" shows one box in place of the
						// marker. A question with two markers gets two boxes that share the same
						// name.
						sb.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEF\" height=\"20\">&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>", i+1 ,cs.Decrypt(strset.Tables["_fill"].Rows[i]["question"].ToString(),"CHANGEME").Replace("111","<input type=text class=css name=fill"+i.ToString()+"  size=15>")); //题目
						sb.AppendFormat("</table>");
						re_str.Append(sb);
					}
					//储存
					Session["save_fill_id"]=id;
					Session["save_fill_true"]=youranswer;
					Session["save_fill_score"]=score;
				}
				/*******************************************填空结束*****************************/

				//5完形/*******************************************完形开始*****************************/
				if(System.Convert.ToInt32(clozecount)>0)
				{
					//取完形填空题

					sqlRand = "";
					// Cloze uses no filter settings: sqlRand is reset to empty, so only the
					// approved check and the random order apply.
					str="select top "+clozecount+ " * from question_cloze where "+
						" check='已审核' "+sqlRand+" order by "+sqlOrdSet;
						 
 

					OleDA=new OleDbDataAdapter(str,myconn);
					OleDA.Fill(strset,"_cloze");
					if(strset.Tables["_cloze"].Rows.Count<System.Convert.ToInt32(clozecount))
					{
						Response.Write("<script>alert('完形填空题试题不足！')</script>");
						Response.Write("<script> window.history.go(-1)</script>");  
						Response.End();
					}

					//生成题组
					re_str.Append("<br>");
					re_str.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" id=\"AutoNumber2\" cellpadding=\"0\">");//生成题组
					// Unlike the other types, the cloze heading is a fixed text rather than a
					// t_style row.
					re_str.AppendFormat("<tr><td width=\"100%\" height=\"25\" align=\"left\"><b><font size=\"3\" color=\"#000080\">完形填空题(共{0}题)</font></b></td></tr>",clozecount);


					string[] id=new string[System.Convert.ToInt32(clozecount)];
					// Answers and scores are two-dimensional. The first index is the passage and
					// the second the sub-question, with room for 30 sub-questions per passage; a
					// 31st option row would index past the array.
					string[,] youranswer=new string[System.Convert.ToInt32(clozecount),30];
					string[,] score=new string[System.Convert.ToInt32(clozecount),30];


					for(int i=0;i<System.Convert.ToInt32(clozecount);i++)
					{
						id[i]=strset.Tables["_cloze"].Rows[i]["id"].ToString(); //获取每一个id
						// optionid links the passage to its sub-question rows in
						// question_clozeOption.
						string optionid=strset.Tables["_cloze"].Rows[i]["optionid"].ToString();
						StringBuilder sb=new StringBuilder(1000);
						sb.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" cellpadding=\"0\">");//生

						sb.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEF\" height=\"20\">&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>", i+1 ,cs.Decrypt(strset.Tables["_cloze"].Rows[i]["question"].ToString(),"CHANGEME")); //题目
						// Loads this passage's sub-questions in id order. j follows that order and
						// names each radio group clozeOption{i}{j}, so passage 0, item 2 becomes
						// clozeOption02.
						str="select  * from question_clozeOption where optionid="+optionid+" order by id asc";
						OleDA=new OleDbDataAdapter(str,myconn);
						OleDA.Fill(strset,"_question_clozeOption");
						for(int j=0;j<strset.Tables["_question_clozeOption"].Rows.Count;j++)
						{
							youranswer[i,j]=strset.Tables["_question_clozeOption"].Rows[j]["answer"].ToString();
							score[i,j]=strset.Tables["_question_clozeOption"].Rows[j]["score"].ToString();

							// The label joins the passage and item numbers, so passage 1, item 3
							// shows as 1.3.
							sb.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEG\" height=\"20\">&nbsp;&nbsp;&nbsp;&nbsp;<b>{0}</b></td></tr>",System.Convert.ToString(i+1)+'.'+System.Convert.ToString(j+1)); //题目

							sb.AppendFormat("<tr><td width=\"100%\"  align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\" name=\"clozeOption{0}{1}\" value=\"A\">A、{2}</td></tr>",i,j ,strset.Tables["_question_clozeOption"].Rows[j]["a"] ); //a
							sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"clozeOption{0}{1}\" value=\"B\">B、{2}</td></tr>", i, j, strset.Tables["_question_clozeOption"].Rows[j]["b"]);  //b
							sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"clozeOption{0}{1}\"  value=\"C\">C、{2}</td></tr>", i, j, strset.Tables["_question_clozeOption"].Rows[j]["c"]);  //c 
							sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"radio\"  name=\"clozeOption{0}{1}\"  value=\"D\">D、{2}</td></tr>", i, j, strset.Tables["_question_clozeOption"].Rows[j]["d"]);  //d
						}
						// The option table is reused for every passage. Clearing it keeps the next
						// Fill from appending to this passage's rows, which would shift j and
						// repeat old options.
						strset.Tables["_question_clozeOption"].Clear();
						sb.AppendFormat("</table>");
						re_str.Append(sb);
					}
					//储存
					Session["save_cloze_id"]=id;
					Session["save_cloze_true"]=youranswer;
					Session["save_cloze_score"]=score;
				}
				/*******************************************完形结束*****************************/

				//6阅读理解/*******************************************阅读开始*****************************/
				if(System.Convert.ToInt32(readcount)>0)
				{
					//取阅读理解题


					string ken=cs.GetSysSet("EXAM0017",Km_dm);
					// Reading filters follow the same pattern with their own setting keys.
					string examclass=cs.GetSysSet("EXAM0011",Km_dm);
					string diff=cs.GetSysSet("EXAM0023",Km_dm);

					sqlRand = "";
					if(examclass!="")
					{
						sqlRand+=" and examclass='"+examclass+"'";
					}
					if(ken!="")
					{
						sqlRand+=" and ken='"+ken+"'";
					}
					if (diff != "")
					{
						sqlRand+=" and diff='"+diff+"'";
					}

					str="select top "+readcount+ " * from question_read where "+
						" check='已审核' "+sqlRand+" order by "+sqlOrdSet;
						 
 

					OleDA=new OleDbDataAdapter(str,myconn);
					OleDA.Fill(strset,"_read");
					if(strset.Tables["_read"].Rows.Count<System.Convert.ToInt32(readcount))
					{
						Response.Write("<script>alert('阅读理解题试题不足！')</script>");
						Response.Write("<script> window.history.go(-1)</script>");  
						Response.End();
					}

					//生成题组
					re_str.Append("<br>");
					re_str.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" id=\"AutoNumber2\" cellpadding=\"0\">");//生成题组
					// The reading heading comes from the fifth t_style row.
					re_str.AppendFormat("<tr><td width=\"100%\" height=\"25\" align=\"left\"><b><font size=\"3\" color=\"#000080\">"+style.Tables["t_style"].Rows[4]["Explain"].ToString()+"(共{0}题)</font></b></td></tr>",readcount);  //阅读理解题(共2题)


					string[] id=new string[System.Convert.ToInt32(readcount)];
					// As with cloze, the second index is the item within a passage and has room
					// for 30 items.
					string[,] youranswer=new string[System.Convert.ToInt32(readcount),30];
					string[,] score=new string[System.Convert.ToInt32(readcount),30];


					for(int i=0;i<System.Convert.ToInt32(readcount);i++)
					{
						id[i]=strset.Tables["_read"].Rows[i]["id"].ToString(); //获取每一个id
						string optionid=strset.Tables["_read"].Rows[i]["optionid"].ToString();
						StringBuilder sb=new StringBuilder(1000);
						sb.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" cellpadding=\"0\">");//生

						// Passage text is decrypted and then passed through cs.HtmlCode, which the
						// true/false, choice and fill questions do not do.
						sb.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEF\" height=\"20\">&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>", i+1 ,cs.HtmlCode(cs.Decrypt(strset.Tables["_read"].Rows[i]["question"].ToString(),"CHANGEME"))); //题目
						// Items are loaded from question_ReadOption by the passage's optionid, in
						// id order.
						str="select  * from question_ReadOption where optionid="+optionid+" order by id asc";
						OleDA=new OleDbDataAdapter(str,myconn);
						OleDA.Fill(strset,"_question_ReadOption");
						for(int j=0;j<strset.Tables["_question_ReadOption"].Rows.Count;j++)
						{
							youranswer[i,j]=strset.Tables["_question_ReadOption"].Rows[j]["answer"].ToString();
							score[i,j]=strset.Tables["_question_ReadOption"].Rows[j]["score"].ToString();

							// Each reading item carries its own encrypted question text, shown as,
							// for example, 2.1、 followed by the text.
							sb.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEG\" height=\"20\">&nbsp;&nbsp;&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>",System.Convert.ToString(i+1)+'.'+System.Convert.ToString(j+1),cs.Decrypt(strset.Tables["_question_ReadOption"].Rows[j]["question"].ToString(),"CHANGEME")); //题目

							// Reading items use checkboxes named ReadOption{i}{j}, so more than
							// one letter can be posted for each item.
							sb.AppendFormat("<tr><td width=\"100%\"  align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\" name=\"ReadOption{0}{1}\" value=\"A\">A、{2}</td></tr>",i,j ,strset.Tables["_question_ReadOption"].Rows[j]["a"] ); //a
							sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"ReadOption{0}{1}\" value=\"B\">B、{2}</td></tr>", i, j, strset.Tables["_question_ReadOption"].Rows[j]["b"]);  //b
							sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"ReadOption{0}{1}\"  value=\"C\">C、{2}</td></tr>", i, j, strset.Tables["_question_ReadOption"].Rows[j]["c"]);  //c 
							sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"ReadOption{0}{1}\"  value=\"D\">D、{2}</td></tr>", i, j, strset.Tables["_question_ReadOption"].Rows[j]["d"]);  //d
							// E and F are rendered only when their columns are non-blank.
							if(strset.Tables["_question_ReadOption"].Rows[j]["e"].ToString().Trim()!="")
							{
								sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"ReadOption{0}{1}\"  value=\"E\">E、{2}</td></tr>", i, j, strset.Tables["_question_ReadOption"].Rows[j]["e"]);  //e
							}
							if(strset.Tables["_question_ReadOption"].Rows[j]["f"].ToString().Trim()!="")
							{
								sb.AppendFormat("<tr><td width=\"100%\" align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\"  name=\"ReadOption{0}{1}\"  value=\"F\">F、{2}</td></tr>", i, j, strset.Tables["_question_ReadOption"].Rows[j]["f"]);  //f
							}
						}
						// Cleared for the same reason as the cloze option table: the next
						// passage's Fill must start from an empty table.
						strset.Tables["_question_ReadOption"].Clear();
						sb.AppendFormat("</table>");
						re_str.Append(sb);
					}
					//储存
					Session["save_read_id"]=id;
					Session["save_read_true"]=youranswer;
					Session["save_read_score"]=score;
				}
				/*******************************************阅读结束*****************************/

				//7简答题/*******************************************简答开始*****************************/
				if(System.Convert.ToInt32(answerscount)>0)
				{
					//取简答题

					string ken=cs.GetSysSet("EXAM0018",Km_dm);
					// Short-answer filters follow the same pattern with their own setting keys.
					string examclass=cs.GetSysSet("EXAM0012",Km_dm);
					string diff=cs.GetSysSet("EXAM0024",Km_dm);

					sqlRand = "";
					if(examclass!="")
					{
						sqlRand+=" and examclass='"+examclass+"'";
					}
					if(ken!="")
					{
						sqlRand+=" and ken='"+ken+"'";
					}
					if (diff != "")
					{
						sqlRand+=" and diff='"+diff+"'";
					}
					str="select top "+answerscount+ " * from question_simple where "+
						" check='已审核' "+sqlRand+" order by "+sqlOrdSet;
						 
 

					OleDA=new OleDbDataAdapter(str,myconn);
					OleDA.Fill(strset,"_simple");

					if(strset.Tables["_simple"].Rows.Count<System.Convert.ToInt32(answerscount))
					{
						Response.Write("<script>alert('简答题试题不足！')</script>");
						Response.Write("<script> window.history.go(-1)</script>");  
						Response.End();
					}
					//生成字符串
					re_str.Append("<br>");
					re_str.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" id=\"AutoNumber2\" cellpadding=\"0\">");//生成题组
					// The short-answer heading comes from the sixth t_style row.
					re_str.AppendFormat("<tr><td width=\"100%\" height=\"25\" align=\"left\"><b><font size=\"3\" color=\"#000080\">"+style.Tables["t_style"].Rows[5]["Explain"].ToString()+"(共{0}题)</font></b></td></tr>",answerscount);  

					string[] id=new string[System.Convert.ToInt32(answerscount)];
					string[] youranswer=new string[System.Convert.ToInt32(answerscount)];
					string[] score=new string[System.Convert.ToInt32(answerscount)];


					for(int i=0;i<System.Convert.ToInt32(answerscount);i++)
					{
						id[i]=strset.Tables["_simple"].Rows[i]["id"].ToString(); //获取每一个id
						youranswer[i]=strset.Tables["_simple"].Rows[i]["answer"].ToString();
						score[i]=strset.Tables["_simple"].Rows[i]["score"].ToString();


						StringBuilder sb=new StringBuilder(1000);
						sb.Append("<table border=\"0\" cellspacing=\"1\" style=\"border-collapse: collapse\" bordercolor=\"#C0C0C0\" width=\"830px\" cellpadding=\"0\">");//生

						// The question text is decrypted and passed through cs.HtmlCode, as for
						// reading passages.
						sb.AppendFormat("<tr><td width=\"100%\"  align=\"left\" bgcolor=\"#EFEFEF\" height=\"20\">&nbsp;&nbsp;<b>{0}、{1}</b></td></tr>", i+1 ,cs.HtmlCode(cs.Decrypt(strset.Tables["_simple"].Rows[i]["question"].ToString(),"CHANGEME"))); //题目
						// The free-text answer goes into a textarea named simple{i}. The
						// youranswer array holds the stored reference answer for the same index.
						sb.AppendFormat("<tr><td width=\"100%\"  align=\"left\">&nbsp;&nbsp;&nbsp;&nbsp;<textarea cols=\"80\" rows=\"8\" name=\"simple{0}\" ></textarea> </td></tr>",i ); 
				 
						sb.AppendFormat("</table>");
						re_str.Append(sb);
					}
					//储存
					Session["save_simple_id"]=id;
					Session["save_simple_true"]=youranswer;
					Session["save_simple_score"]=score;
				}
				/*******************************************简答结束*****************************/



				lalTestText.InnerHtml=re_str.ToString();


                // Reads the user's Integral field from t_member again and shows it in the
                // textIntegral input.
                years=cs.SearchID(cs.Return_Conn(),"select Integral from t_member a where a.bh='"+SqlText(Session["admin_name"].ToString())+"'");
			    textIntegral.Value=years;


				//释放
				try
				{
					// Releases the data sets, the last adapter created, the connection and cs. Any
					// exception thrown while disposing is swallowed by the empty catch.
					strset.Dispose();
					style.Dispose();

					OleDA.Dispose();
					myconn.Dispose();
					cs.Dispose();
				}
				catch{}
			}

		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			// Server.Transfer continues on result.aspx within the same request, and the browser
			// address stays on this page. The posted fields (truefalse{i}, Dan{i}, multi{i},
			// fill{i}, clozeOption{i}{j}, ReadOption{i}{j}, simple{i}) and the Session arrays are
			// still available to result.aspx.
			Server.Transfer("result.aspx");
		}

		
		 
	}
}
