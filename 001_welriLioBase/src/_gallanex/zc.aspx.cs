/*
 * Registration page. It shows the text returned by GetCpuInfo. When the entered code equals
 * Encrypt_soft of that text's first 10 characters under a fixed key, it writes the code to
 * ~/manage/UConfig.asax.
 */
namespace _gallanex {
    using System;
    using System.IO;
    using _welriLio;

    public partial class zc {

        protected void Page_Load(object sender, EventArgs e) {
            Class_welriLio soft = new Class_welriLio();
            TextBox1.Text = soft.GetCpuInfo();
        }

        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent() {
        }

        protected void Button1_Click(object sender, EventArgs e) {
            Class_welriLio soft = new Class_welriLio();
            // Substring(0, 10) throws if the trimmed text has fewer than 10 characters.
            string machineCode = TextBox1.Text.Trim().Substring(0, 10);
            if (soft.Encrypt_soft(machineCode, "REG_KEY_PLACEHOLDER") == TextBox2.Text.Trim()) {
                // File.CreateText replaces any existing file, so only the last accepted code is
                // kept.
                StreamWriter writer = File.CreateText(Server.MapPath("~/manage/UConfig.asax"));
                writer.WriteLine(TextBox2.Text.Trim());
                writer.Close();
                msg.Text = "注册完成!";
            } else {
                msg.Text = "注册失败!";
            }
        }
    }
}
