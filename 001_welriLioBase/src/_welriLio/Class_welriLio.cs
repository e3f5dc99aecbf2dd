/*
 * Shared helper that pages create to reach the Jet databases and do common chores. DBFolder and
 * Return_dir turn the DBPath setting into file paths, and Return_Conn builds connection strings
 * for the system database OnlineDB.asax or for a named subject database. The signed-in name in
 * Session["admin_name"] selects the user's T_member row, whose activedb column picks the subject
 * database used by GetTableCount. The query helpers open a new connection on each call and can
 * bind their results to DataGrid, DropDownList or ListBox controls. The only instance state is
 * F_Integral and F_endtime, which UserMessage fills.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.UI.WebControls;

namespace _welriLio
{
    /// <summary>
    /// 公用类：数据库连接、常用查询、加密、列表打包、邮件等
    /// </summary>
    public class Class_welriLio : IDisposable
    {
        /// <summary>当前用户的积分（UserMessage 填写）</summary>
        public double F_Integral = 0;
        /// <summary>当前用户的有效期（UserMessage 填写）</summary>
        public DateTime F_endtime = DateTime.MinValue;

        #region 数据库连接
        /// <summary>
        /// 数据库目录，取自 web.config 的 DBPath（~ 表示网站根目录）
        /// </summary>
        public static string DBFolder()
        {
            // DBPath must be set. A leading ~ is resolved against the site's physical root, so
            // "~/App_Data" becomes Path.Combine(root, "App_Data"), because TrimStart strips every
            // leading ~ and /.
            string path = ConfigurationManager.AppSettings["DBPath"];
            if (path.StartsWith("~"))
            {
                path = Path.Combine(HostingEnvironment.ApplicationPhysicalPath, path.TrimStart('~', '/'));
            }
            // Return_dir appends the file name directly to this folder, so the folder must end in
            // a separator: ".../App_Data" becomes ".../App_Data/".
            if (!path.EndsWith("/")) path = path + "/";
            return path;
        }

        /// <summary>
        /// 系统库连接串
        /// </summary>
        public string Return_Conn()
        {
            // The system database file is used as it is; unlike the overload below, this one does
            // not check that the file exists.
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Return_dir("OnlineDB.asax");
        }

        /// <summary>
        /// 科目库连接串，库文件不存在时返回 NODB
        /// </summary>
        public string Return_Conn(string dbname)
        {
            string file = Return_dir(dbname);
            // Callers compare the result with the literal "NODB" to detect a missing subject
            // database before they open a connection.
            if (!File.Exists(file)) return "NODB";
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file;
        }

        /// <summary>
        /// 库文件的路径
        /// </summary>
        public string Return_dir(string dbname)
        {
            return DBFolder() + dbname;
        }
        #endregion

        #region 当前用户
        /// <summary>
        /// Returns "" when there is no HTTP context, no session or no admin_name entry, so a lookup
        /// by user then matches no T_member row.
        /// </summary>
        private string CurrentUser()
        {
            HttpContext context = HttpContext.Current;
            if (context == null || context.Session == null || context.Session["admin_name"] == null) return "";
            return context.Session["admin_name"].ToString();
        }

        /// <summary>
        /// field is placed into the SQL text, so it must be a column name; this class passes only
        /// fixed names. An unknown or empty user yields "" through QueryFirst.
        /// </summary>
        private string MemberField(string field)
        {
            OleDbParameter p = new OleDbParameter("@bh", OleDbType.VarChar, 20);
            p.Value = CurrentUser();
            return QueryFirst(Return_Conn(), "select " + field + " from T_member where bh=@bh", p);
        }

        /// <summary>
        /// 当前用户的当前科目库
        /// </summary>
        public string GetActiveDB()
        {
            return MemberField("activedb");
        }

        /// <summary>
        /// 当前用户的权限：超级管理员、系统管理员或用户
        /// </summary>
        public string GetUserType()
        {
            return MemberField("popedom");
        }

        /// <summary>
        /// 取用户的积分和有效期
        /// </summary>
        public void UserMessage(string bh)
        {
            OleDbDataAdapter da = new OleDbDataAdapter("select Integral,endtime from T_member where bh=@bh", Return_Conn());
            da.SelectCommand.Parameters.AddWithValue("@bh", bh);
            DataSet ds = new DataSet();
            da.Fill(ds, "T_member");
            da.Dispose();
            // If no row matches, or if a column is NULL, the fields keep what they held before.
            // That is 0 and DateTime.MinValue on a new instance, or the previous user's values if
            // the instance is reused.
            if (ds.Tables[0].Rows.Count == 0) return;
            DataRow row = ds.Tables[0].Rows[0];
            if (row["Integral"] != DBNull.Value) F_Integral = Convert.ToDouble(row["Integral"]);
            if (row["endtime"] != DBNull.Value) F_endtime = Convert.ToDateTime(row["endtime"]);
        }
        #endregion

        #region 系统参数
        /// <summary>
        /// 系统库的参数值
        /// </summary>
        public string GetSysSet(string bh)
        {
            // Reads from OnlineDB.asax. The two-argument overload reads the same T_SysSet table
            // from a named database, and an unknown bh yields "".
            return GetSysSet(bh, "OnlineDB.asax");
        }

        /// <summary>
        /// 指定库的参数值
        /// </summary>
        public string GetSysSet(string bh, string dbname)
        {
            OleDbParameter p = new OleDbParameter("@bh", OleDbType.VarChar, 20);
            p.Value = bh;
            return QueryFirst(Return_Conn(dbname), "select rl from T_SysSet where bh=@bh", p);
        }

        /// <summary>
        /// 当前科目库中表的记录数
        /// </summary>
        public int GetTableCount(string tablename)
        {
            // Counts the rows of tablename in the current user's activedb database. count(*)
            // returns a number even for an empty table, and int.Parse turns that number into the
            // result.
            return int.Parse(SearchID(Return_Conn(GetActiveDB()), "select count(*) from " + tablename));
        }
        #endregion

        #region 查询
        /// <summary>
        /// Opens a new connection for each call and returns the first column of the first row as a
        /// string. Errors from opening the connection or running the query are passed on to the
        /// caller, whereas Execsql catches them.
        /// </summary>
        private string QueryFirst(string conn, string sql, params OleDbParameter[] parms)
        {
            OleDbConnection myconn = new OleDbConnection(conn);
            try
            {
                myconn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, myconn);
                // OLE DB binds parameters by position, so parms must be in the same order as their
                // placeholders appear in sql.
                cmd.Parameters.AddRange(parms);
                object obj = cmd.ExecuteScalar();
                return (obj == null || obj == DBNull.Value) ? "" : obj.ToString();
            }
            finally
            {
                // Disposing in finally closes the connection even when ExecuteScalar throws.
                myconn.Dispose();
            }
        }

        /// <summary>
        /// 返回查询结果的第一个值，无记录时返回空串
        /// </summary>
        public string SearchID(string conn, string sql)
        {
            return QueryFirst(conn, sql);
        }

        /// <summary>
        /// 执行SQL语句，返回执行结果
        /// </summary>
        public string Execsql(string conn, string sql)
        {
            OleDbConnection myconn = new OleDbConnection(conn);
            try
            {
                myconn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, myconn);
                int n = cmd.ExecuteNonQuery();
                // Success and failure both come back as text, so callers can tell them apart only
                // by the message; for example, an update that touches 3 rows returns the success
                // text containing 3.
                return "执行成功，影响 " + n + " 条记录！";
            }
            catch (Exception ex)
            {
                // Any error is caught and its message is returned instead of thrown.
                return ex.Message;
            }
            finally
            {
                myconn.Dispose();
            }
        }

        /// <summary>
        /// 返回查询结果
        /// </summary>
        public DataSet select(string conn, string sql)
        {
            // The adapter opens and closes the connection itself during Fill. The result holds one
            // table named "table", which the binding helpers below read as Tables[0].
            OleDbDataAdapter da = new OleDbDataAdapter(sql, conn);
            DataSet ds = new DataSet();
            da.Fill(ds, "table");
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// 查询结果绑定到表格
        /// </summary>
        public void select(string conn, string sql, DataGrid grid)
        {
            grid.DataSource = select(conn, sql).Tables[0].DefaultView;
            grid.DataBind();
        }

        /// <summary>
        /// 查询结果（bh,name）绑定到下拉框
        /// </summary>
        public void combobox(string conn, string sql, DropDownList list)
        {
            // The query must return columns named bh for the value and name for the text; if
            // either column is missing, DataBind throws.
            list.DataSource = select(conn, sql).Tables[0].DefaultView;
            list.DataValueField = "bh";
            list.DataTextField = "name";
            list.DataBind();
        }

        /// <summary>
        /// 查询结果（bh,name）绑定到列表框
        /// </summary>
        public void listbox(string conn, string sql, ListBox list)
        {
            list.DataSource = select(conn, sql).Tables[0].DefaultView;
            list.DataValueField = "bh";
            list.DataTextField = "name";
            list.DataBind();
        }
        #endregion

        #region 消息与邮件
        /// <summary>
        /// 给用户发站内消息
        /// </summary>
        public void sendmsg(string bh, string msg, string addren, string ip, string type)
        {
            // Uses its own connection to the system database. Parameters are added in the same
            // order as the placeholders, because OLE DB binds them by position.
            OleDbConnection myconn = new OleDbConnection(Return_Conn());
            myconn.Open();
            OleDbCommand cmd = new OleDbCommand("insert into T_message(bh,msg,addren,ip,type) values(@bh,@msg,@addren,@ip,@type)", myconn);
            cmd.Parameters.Add("@bh", OleDbType.VarChar, 20).Value = bh;
            cmd.Parameters.Add("@msg", OleDbType.LongVarChar).Value = msg;
            cmd.Parameters.Add("@addren", OleDbType.VarChar, 20).Value = addren;
            cmd.Parameters.Add("@ip", OleDbType.VarChar, 50).Value = ip;
            cmd.Parameters.Add("@type", OleDbType.VarChar, 20).Value = type;
            cmd.ExecuteNonQuery();
            myconn.Dispose();
        }

        /// <summary>
        /// 发送邮件（服务器见 web.config 的 system.net/mailSettings），成功返回 ok
        /// </summary>
        public string SendEmail(string to, string subject, string body)
        {
            try
            {
                // No sender is set here, so the From address must come from the mailSettings
                // configuration, which the parameterless SmtpClient also reads.
                MailMessage mail = new MailMessage();
                mail.To.Add(to);
                mail.Subject = subject;
                mail.Body = body;
                mail.BodyEncoding = Encoding.UTF8;
                mail.SubjectEncoding = Encoding.UTF8;
                new SmtpClient().Send(mail);
                // Callers test for the exact string "ok". Any failure, including an address that
                // To.Add rejects, returns the exception message instead.
                return "ok";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion

        #region 文件
        /// <summary>
        /// 取网页内容保存为静态页（路径相对网站根目录）
        /// </summary>
        public string OutHtml(string url, string filename)
        {
            try
            {
                WebClient client = new WebClient();
                client.Encoding = Encoding.UTF8;
                // The page is downloaded and decoded as UTF-8, then written to a path under the
                // site root, replacing any existing file.
                string html = client.DownloadString(url);
                File.WriteAllText(HttpContext.Current.Server.MapPath("~/" + filename), html, Encoding.UTF8);
                return "ok";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 读取Excel工作表
        /// </summary>
        public DataSet ExcelToDS(string path, string sheet)
        {
            // Jet opens the workbook using the Excel 8.0 properties. The sheet name gets a $
            // suffix and brackets, so "Sheet1" is queried as [Sheet1$].
            string conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Extended Properties=Excel 8.0;";
            return select(conn, "select * from [" + sheet + "$]");
        }

        /// <summary>
        /// 编辑器的上传目录：Uploads/用户[/子目录]
        /// </summary>
        public void SetUserFolder(CuteEditor.Editor editor)
        {
            SetUserFolder(editor, "");
        }

        public void SetUserFolder(CuteEditor.Editor editor, string folder)
        {
            // Builds ~/Uploads/<user> or ~/Uploads/<user>/<folder>; for example, user u1 with
            // folder img gives ~/Uploads/u1/img. CreateDirectory leaves an existing folder as it
            // is. With no signed-in user the path is ~/Uploads/.
            string dir = "~/Uploads/" + CurrentUser() + (folder == "" ? "" : "/" + folder);
            Directory.CreateDirectory(HttpContext.Current.Server.MapPath(dir));
        }
        #endregion

        #region 加密
        private static string Md5Hex(string text)
        {
            // Hashes the UTF-8 bytes and returns 32 uppercase hex digits: BitConverter writes
            // uppercase pairs joined by dashes, and the dashes are removed.
            return BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
        }

        private static DESCryptoServiceProvider Des(string key)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // The DES key is the first 8 hex characters of the key's MD5, taken as ASCII bytes,
            // and the IV reuses those bytes. So the same key string and the same input always give
            // the same cipher text.
            des.Key = Encoding.ASCII.GetBytes(Md5Hex(key).Substring(0, 8));
            des.IV = des.Key;
            return des;
        }

        /// <summary>
        /// DES加密，返回十六进制串
        /// </summary>
        public string Encrypt(string text, string key)
        {
            byte[] input = Encoding.UTF8.GetBytes(text);
            // The provider's default CBC mode and PKCS7 padding produce whole 8-byte blocks; for
            // example, 5 input bytes become 8 bytes, which is 16 hex characters.
            byte[] output = Des(key).CreateEncryptor().TransformFinalBlock(input, 0, input.Length);
            StringBuilder sb = new StringBuilder();
            foreach (byte b in output) sb.AppendFormat("{0:X2}", b);
            return sb.ToString();
        }

        /// <summary>
        /// DES解密；不是本系统加密的内容（或密钥不对）抛出异常
        /// </summary>
        public string Decrypt(string text, string key)
        {
            // Reads two hex digits per byte. Integer division drops a trailing odd character, and
            // a pair that is not hex makes Convert.ToByte throw FormatException.
            byte[] input = new byte[text.Length / 2];
            for (int i = 0; i < input.Length; i++) input[i] = Convert.ToByte(text.Substring(i * 2, 2), 16);
            return Encoding.UTF8.GetString(Des(key).CreateDecryptor().TransformFinalBlock(input, 0, input.Length));
        }

        /// <summary>
        /// 注册码
        /// </summary>
        public string Encrypt_soft(string code, string key)
        {
            // The registration code is the first 20 uppercase hex digits of MD5(key + code).
            return Md5Hex(key + code).Substring(0, 20);
        }

        /// <summary>
        /// 机器码（本机标识的摘要）
        /// </summary>
        public string GetCpuInfo()
        {
            // Uses /etc/machine-id when that file exists, otherwise the machine name, and returns
            // its MD5 as 32 hex digits.
            string id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
            return Md5Hex(id);
        }

        /// <summary>
        /// 版权信息：已注册返回 yes，试用版返回 no
        /// </summary>
        public string show_copyright(Label label, HyperLink link)
        {
            string file = HttpContext.Current.Server.MapPath("~/manage/UConfig.asax");
            string key = File.Exists(file) ? File.ReadAllText(file).Trim() : "";
            // The stored key must equal the registration code for the first 10 characters of this
            // machine's code. A missing or empty UConfig.asax always leads to the trial branch.
            if (key != "" && key == Encrypt_soft(GetCpuInfo().Substring(0, 10), "REG_KEY_PLACEHOLDER"))
            {
                label.Text = "正式版";
                link.Visible = false;
                return "yes";
            }
            label.Text = "试用版";
            link.Text = "注册";
            link.NavigateUrl = "~/zc.aspx";
            return "no";
        }
        #endregion

        #region 字符串
        /// <summary>
        /// 题号补足三位，与 SQL 中 iif(id&lt;=9,'00'+cstr(id),...) 一致
        /// </summary>
        public string ReturnOrderValue(string id)
        {
            // Pads the trimmed id on the left with zeros to three characters: "7" becomes "007"
            // and "42" becomes "042", while "123" and "1234" stay unchanged.
            return id.Trim().PadLeft(3, '0');
        }

        /// <summary>
        /// 文本换行转为 HTML 换行
        /// </summary>
        public string HtmlCode(string str)
        {
            // \r\n is replaced first so that a Windows line break gives one <br> rather than two:
            // "a\r\nb\nc" becomes "a<br>b<br>c". The text is not HTML-encoded here; tohtml does
            // that.
            return str.Replace("\r\n", "<br>").Replace("\n", "<br>");
        }

        /// <summary>
        /// HTML 编码
        /// </summary>
        public string tohtml(string str)
        {
            return HttpUtility.HtmlEncode(str);
        }

        public bool IsNumberic(string str)
        {
            // True only for one or more ASCII digits; "", "-1" and "1.5" all give false.
            return Regex.IsMatch(str, "^[0-9]+$");
        }

        /// <summary>
        /// 子串出现的次数；以数字开头的子串（题号）不计紧跟在数字后的出现，如“11.”中的“1.”
        /// </summary>
        public int GetStrCount(string str, string sub)
        {
            int count = 0;
            // Each search starts after the end of the previous match, so overlapping matches are
            // not counted.
            for (int i = str.IndexOf(sub); i >= 0; i = str.IndexOf(sub, i + sub.Length))
                if (i == 0 || !char.IsDigit(sub[0]) || !char.IsDigit(str[i - 1])) count++;
            return count;
        }
        #endregion

        #region 列表打包
        // 题号和单值答案以“,”结尾；多选、填空、简答答案以“|”结尾；二维答案每组以“;”结尾。
        private static string Pack(string[] list, string sep)
        {
            // Every item, including the last, is followed by sep: {"1","2"} packs to "1,2,", and
            // an empty array packs to "".
            StringBuilder sb = new StringBuilder();
            foreach (string s in list) sb.Append(s).Append(sep);
            return sb.ToString();
        }

        private static string Pack(string[,] list, string sep)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.GetLength(0); i++)
            {
                string[] row = new string[list.GetLength(1)];
                for (int j = 0; j < row.Length; j++) row[j] = list[i, j];
                // Each row's cells are joined with sep and the row ends in ";":
                // {{"a","b"},{"c","d"}} with "|" gives "a|b;c|d;".
                sb.Append(string.Join(sep, row)).Append(";");
            }
            return sb.ToString();
        }

        private static string[,] Unpack(string str, char sep)
        {
            string[] rows = str.Split(';');
            // A trailing ";" leaves an empty last piece after Split, so that piece is not counted
            // as a row. A string without the trailing ";" keeps every piece, so "" gives one row
            // holding one empty cell.
            int count = str.EndsWith(";") ? rows.Length - 1 : rows.Length;
            int width = 0;
            // The array is as wide as the longest row, and shorter rows leave their extra cells
            // null; for example, "a,b;c;" unpacks to {{"a","b"},{"c",null}}.
            for (int i = 0; i < count; i++) width = Math.Max(width, rows[i].Split(sep).Length);
            string[,] list = new string[count, width];
            for (int i = 0; i < count; i++)
            {
                string[] cells = rows[i].Split(sep);
                for (int j = 0; j < cells.Length; j++) list[i, j] = cells[j];
            }
            return list;
        }

        /// <summary>
        /// Each packer has a matching splitter below: ListToString with StringToList, ListToString2
        /// with StringToList2, ListToString(string[,]) with StringToList3, and ListToString4 with
        /// StringToList4.
        /// </summary>
        public string ListToString(string[] list)
        {
            return Pack(list, ",");
        }

        public string ListToString2(string[] list)
        {
            return Pack(list, "|");
        }

        public string ListToString(string[,] list)
        {
            return Pack(list, ",");
        }

        public string ListToString4(string[,] list)
        {
            return Pack(list, "|");
        }

        /// <summary>
        /// 拆分 ListToString 的结果（已去掉末尾的“,”）
        /// </summary>
        public string[] StringToList(string str)
        {
            // If the trailing "," is left on, Split yields an extra empty last element: "1,2,"
            // gives {"1","2",""}.
            return str.Split(',');
        }

        /// <summary>
        /// 拆分 ListToString2 的结果（已去掉末尾的“|”）
        /// </summary>
        public string[] StringToList2(string str)
        {
            return str.Split('|');
        }

        /// <summary>
        /// 拆分 ListToString(string[,]) 的结果
        /// </summary>
        public string[,] StringToList3(string str)
        {
            return Unpack(str, ',');
        }

        /// <summary>
        /// 拆分 ListToString4 的结果
        /// </summary>
        public string[,] StringToList4(string str)
        {
            return Unpack(str, '|');
        }
        #endregion

        public void Dispose()
        {
        }
    }
}
