/*
 * Shows a dialog that connects to two Oracle databases, a current one and a target one, and keeps
 * the last settings that worked. Each side's text boxes are formatted into the connection string
 * template from a DataBaseHelper built with "OracleComparison", and that connection is then
 * opened. The source is opened first, then the target. Only when both open are the fields saved to
 * the registry, with passwords encrypted for the current Windows user, and the dialog returns OK.
 * On load, the saved values are read back so the boxes are filled in again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using SuperMap.RealEstate.Data;
using SuperMap.RealEstate.Windows;
using SuperMap.RealEstate.Windows.Utility;

namespace SuperMap.RealEstate.ToolKits.OracleComparison
{
    public class frmLogin : Form
    {
        /// <summary>
        /// These are assigned only in buttonLogin_Click, so the two connection string properties
        /// below throw NullReferenceException if read before a login attempt. Callers should read
        /// them only after the dialog returns OK.
        /// </summary>
        private DataBaseHelper _DataBaseSource;
        private DataBaseHelper _DataBaseTarget;

        private IContainer components = null;
        private Label label1;
        private TextBox textBoxUserName1;
        private Label label2;
        private TextBox textBoxPassWord1;
        private Label label3;
        private TextBox textBoxIpAddress1;
        private Label label4;
        private TextBox textBoxPort1;
        private Label label5;
        private TextBox textBoxServiceName1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private TextBox textBoxIpAddress2;
        private TextBox textBoxServiceName2;
        private Label label6;
        private Label label7;
        private TextBox textBoxUserName2;
        private TextBox textBoxPort2;
        private Label label8;
        private Label label9;
        private TextBox textBoxPassWord2;
        private Label label10;
        private Button buttonLogin;
        private Button buttonClose;

        public string SourceConectString
        {
            get { return _DataBaseSource.ConnectionString; }
        }

        public string TargetConectString
        {
            get { return _DataBaseTarget.ConnectionString; }
        }

        public frmLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If the source fails to open, a warning tagged for the source side appears and the method
        /// returns, so the target is never tried.
        /// </summary>
        private void buttonLogin_Click(object sender, EventArgs e)
        {

            try
            {
                _DataBaseSource = new DataBaseHelper("OracleComparison");
                // string.Format fills the template's placeholders by index: {0} address, {1} port,
                // {2} service name, {3} user, {4} password. A template without placeholders comes
                // back unchanged.
                _DataBaseSource.ConnectionString = string.Format(_DataBaseSource.ConnectionString, textBoxIpAddress1.Text, textBoxPort1.Text, textBoxServiceName1.Text, textBoxUserName1.Text, textBoxPassWord1.Text);
                _DataBaseSource.Open();
            }
            catch (Exception exp)
            {
                MessageBox.Show("当前数据库\r\n" + exp.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                _DataBaseTarget = new DataBaseHelper("OracleComparison");
                _DataBaseTarget.ConnectionString = string.Format(_DataBaseTarget.ConnectionString, textBoxIpAddress2.Text, textBoxPort2.Text, textBoxServiceName2.Text, textBoxUserName2.Text, textBoxPassWord2.Text);
                _DataBaseTarget.Open();

                // These writes run only after both connections open, so a failed attempt leaves
                // the previously saved settings in place. If any write throws, the catch below
                // reports it as a target error.
                RegistryHelper.Write("ToolKits.OracleComparison", "Address1", this.textBoxIpAddress1.Text);
                RegistryHelper.Write("ToolKits.OracleComparison", "Address2", this.textBoxIpAddress2.Text);
                RegistryHelper.Write("ToolKits.OracleComparison", "Port1", this.textBoxPort1.Text);
                RegistryHelper.Write("ToolKits.OracleComparison", "Port2", this.textBoxPort2.Text);
                RegistryHelper.Write("ToolKits.OracleComparison", "ServiceName1", this.textBoxServiceName1.Text);
                RegistryHelper.Write("ToolKits.OracleComparison", "ServiceName2", this.textBoxServiceName2.Text);
                RegistryHelper.Write("ToolKits.OracleComparison", "UserName1", this.textBoxUserName1.Text);
                RegistryHelper.Write("ToolKits.OracleComparison", "UserName2", this.textBoxUserName2.Text);
                RegistryHelper.Write("ToolKits.OracleComparison", "PassWord1", ProtectPassword(this.textBoxPassWord1.Text));
                RegistryHelper.Write("ToolKits.OracleComparison", "PassWord2", ProtectPassword(this.textBoxPassWord2.Text));

                // Setting DialogResult on a modal form closes it and returns OK to the caller.
                DialogResult = DialogResult.OK;
            }
            catch (Exception exp)
            {
                // Closes the source connection that already opened, so a failed target attempt
                // does not leave it open. The next click creates a fresh helper.
                _DataBaseSource.Close();
                MessageBox.Show("目标数据库\r\n" + exp.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// buttonClose already has DialogResult.Cancel, so a modal caller receives Cancel.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Encodes the text as UTF-8, encrypts it with DPAPI in CurrentUser scope with no extra
        /// entropy, and returns Base64 so it can be stored as a registry string. Null is stored as
        /// an encrypted empty string. Only the same Windows user can decrypt it.
        /// </summary>
        private static string ProtectPassword(string value)
        {
            byte[] data = Encoding.UTF8.GetBytes(value ?? string.Empty);
            return Convert.ToBase64String(ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Reverses ProtectPassword. Null or empty input is passed through. Text that is not
        /// Base64, or that this user cannot decrypt, is returned as stored, so the box shows the
        /// raw registry value instead of throwing.
        /// </summary>
        private static string UnprotectPassword(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (FormatException)
            {
                return value;
            }
            catch (CryptographicException)
            {
                return value;
            }
        }

        /// <summary>
        /// Copies the source user name into the target box on every edit. During load, setting
        /// UserName1 fires this, and the next line then overwrites UserName2 with its saved value,
        /// so that order must be kept.
        /// </summary>
        private void textBoxUserName1_TextChanged(object sender, EventArgs e)
        {
            textBoxUserName2.Text = textBoxUserName1.Text;
        }

        private void frmLogin_Load(object sender, EventArgs e)
        {
            try
            {

                // Address1 acts as the marker that settings were saved. If it is empty, the
                // designer defaults stay in the boxes.
                if (!string.IsNullOrEmpty(RegistryHelper.Read("ToolKits.OracleComparison", "Address1")))
                {
                    this.textBoxIpAddress1.Text = RegistryHelper.Read("ToolKits.OracleComparison", "Address1");
                    this.textBoxIpAddress2.Text = RegistryHelper.Read("ToolKits.OracleComparison", "Address2");
                    this.textBoxPort1.Text = RegistryHelper.Read("ToolKits.OracleComparison", "Port1");
                    this.textBoxPort2.Text = RegistryHelper.Read("ToolKits.OracleComparison", "Port2");
                    this.textBoxServiceName1.Text = RegistryHelper.Read("ToolKits.OracleComparison", "ServiceName1");
                    this.textBoxServiceName2.Text = RegistryHelper.Read("ToolKits.OracleComparison", "ServiceName2");
                    this.textBoxUserName1.Text = RegistryHelper.Read("ToolKits.OracleComparison", "UserName1");
                    this.textBoxUserName2.Text = RegistryHelper.Read("ToolKits.OracleComparison", "UserName2");
                    this.textBoxPassWord1.Text = UnprotectPassword(RegistryHelper.Read("ToolKits.OracleComparison", "PassWord1"));
                    this.textBoxPassWord2.Text = UnprotectPassword(RegistryHelper.Read("ToolKits.OracleComparison", "PassWord2"));
                }
            }
            catch
            {
                // Shows the form and pumps pending messages so the warning appears over a visible
                // dialog. Fields set before the failure keep their loaded values.
                this.Show(); 
                Application.DoEvents();
                MessageBoxHelper.ShowWarning("读取注册表中存储的配置失败。", MessageBoxButtons.OK);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two matching group boxes with the same layout. Enter triggers the login button
        /// and Escape triggers the close button.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBoxUserName1 = new TextBox();
            this.label2 = new Label();
            this.textBoxPassWord1 = new TextBox();
            this.label3 = new Label();
            this.textBoxIpAddress1 = new TextBox();
            this.label4 = new Label();
            this.textBoxPort1 = new TextBox();
            this.label5 = new Label();
            this.textBoxServiceName1 = new TextBox();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.textBoxIpAddress2 = new TextBox();
            this.textBoxServiceName2 = new TextBox();
            this.label6 = new Label();
            this.label7 = new Label();
            this.textBoxUserName2 = new TextBox();
            this.textBoxPort2 = new TextBox();
            this.label8 = new Label();
            this.label9 = new Label();
            this.textBoxPassWord2 = new TextBox();
            this.label10 = new Label();
            this.buttonLogin = new Button();
            this.buttonClose = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(19, 38);
            this.label1.Name = "label1";
            this.label1.Size = new Size(80, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "数据库用户：";
            // 
            // textBoxUserName1
            // 
            this.textBoxUserName1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxUserName1.Location = new Point(112, 35);
            this.textBoxUserName1.Margin = new Padding(3, 4, 3, 4);
            this.textBoxUserName1.Name = "textBoxUserName1";
            this.textBoxUserName1.Size = new Size(138, 23);
            this.textBoxUserName1.TabIndex = 0;
            this.textBoxUserName1.TextChanged += new EventHandler(this.textBoxUserName1_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(19, 69);
            this.label2.Name = "label2";
            this.label2.Size = new Size(80, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "数据库密码：";
            // 
            // textBoxPassWord1
            // 
            this.textBoxPassWord1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxPassWord1.Location = new Point(112, 66);
            this.textBoxPassWord1.Margin = new Padding(3, 4, 3, 4);
            this.textBoxPassWord1.Name = "textBoxPassWord1";
            this.textBoxPassWord1.Size = new Size(138, 23);
            this.textBoxPassWord1.TabIndex = 1;
            this.textBoxPassWord1.Text = "SuperMap";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(19, 100);
            this.label3.Name = "label3";
            this.label3.Size = new Size(80, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = "服务器地址：";
            // 
            // textBoxIpAddress1
            // 
            this.textBoxIpAddress1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxIpAddress1.Location = new Point(112, 97);
            this.textBoxIpAddress1.Margin = new Padding(3, 4, 3, 4);
            this.textBoxIpAddress1.Name = "textBoxIpAddress1";
            this.textBoxIpAddress1.Size = new Size(138, 23);
            this.textBoxIpAddress1.TabIndex = 2;
            this.textBoxIpAddress1.Text = "127.0.0.1";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(19, 131);
            this.label4.Name = "label4";
            this.label4.Size = new Size(80, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "服务器端口：";
            // 
            // textBoxPort1
            // 
            this.textBoxPort1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxPort1.Location = new Point(112, 128);
            this.textBoxPort1.Margin = new Padding(3, 4, 3, 4);
            this.textBoxPort1.Name = "textBoxPort1";
            this.textBoxPort1.Size = new Size(138, 23);
            this.textBoxPort1.TabIndex = 3;
            this.textBoxPort1.Text = "1521";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(19, 162);
            this.label5.Name = "label5";
            this.label5.Size = new Size(80, 17);
            this.label5.TabIndex = 0;
            this.label5.Text = "数据库实例：";
            // 
            // textBoxServiceName1
            // 
            this.textBoxServiceName1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxServiceName1.Location = new Point(112, 159);
            this.textBoxServiceName1.Margin = new Padding(3, 4, 3, 4);
            this.textBoxServiceName1.Name = "textBoxServiceName1";
            this.textBoxServiceName1.Size = new Size(138, 23);
            this.textBoxServiceName1.TabIndex = 4;
            this.textBoxServiceName1.Text = "orcl";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxIpAddress1);
            this.groupBox1.Controls.Add(this.textBoxServiceName1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textBoxUserName1);
            this.groupBox1.Controls.Add(this.textBoxPort1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBoxPassWord1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new Point(16, 17);
            this.groupBox1.Margin = new Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(3, 4, 3, 4);
            this.groupBox1.Size = new Size(270, 198);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "当前数据库";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxIpAddress2);
            this.groupBox2.Controls.Add(this.textBoxServiceName2);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.textBoxUserName2);
            this.groupBox2.Controls.Add(this.textBoxPort2);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.textBoxPassWord2);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Location = new Point(305, 17);
            this.groupBox2.Margin = new Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(3, 4, 3, 4);
            this.groupBox2.Size = new Size(270, 198);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "目标数据库";
            // 
            // textBoxIpAddress2
            // 
            this.textBoxIpAddress2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxIpAddress2.Location = new Point(112, 97);
            this.textBoxIpAddress2.Margin = new Padding(3, 4, 3, 4);
            this.textBoxIpAddress2.Name = "textBoxIpAddress2";
            this.textBoxIpAddress2.Size = new Size(138, 23);
            this.textBoxIpAddress2.TabIndex = 2;
            this.textBoxIpAddress2.Text = "127.0.0.1";
            // 
            // textBoxServiceName2
            // 
            this.textBoxServiceName2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxServiceName2.Location = new Point(112, 159);
            this.textBoxServiceName2.Margin = new Padding(3, 4, 3, 4);
            this.textBoxServiceName2.Name = "textBoxServiceName2";
            this.textBoxServiceName2.Size = new Size(138, 23);
            this.textBoxServiceName2.TabIndex = 4;
            this.textBoxServiceName2.Text = "orcl";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(19, 38);
            this.label6.Name = "label6";
            this.label6.Size = new Size(80, 17);
            this.label6.TabIndex = 0;
            this.label6.Text = "数据库用户：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(19, 162);
            this.label7.Name = "label7";
            this.label7.Size = new Size(80, 17);
            this.label7.TabIndex = 0;
            this.label7.Text = "数据库实例：";
            // 
            // textBoxUserName2
            // 
            this.textBoxUserName2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxUserName2.Location = new Point(112, 35);
            this.textBoxUserName2.Margin = new Padding(3, 4, 3, 4);
            this.textBoxUserName2.Name = "textBoxUserName2";
            this.textBoxUserName2.Size = new Size(138, 23);
            this.textBoxUserName2.TabIndex = 0;
            // 
            // textBoxPort2
            // 
            this.textBoxPort2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxPort2.Location = new Point(112, 128);
            this.textBoxPort2.Margin = new Padding(3, 4, 3, 4);
            this.textBoxPort2.Name = "textBoxPort2";
            this.textBoxPort2.Size = new Size(138, 23);
            this.textBoxPort2.TabIndex = 3;
            this.textBoxPort2.Text = "1521";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(19, 69);
            this.label8.Name = "label8";
            this.label8.Size = new Size(80, 17);
            this.label8.TabIndex = 0;
            this.label8.Text = "数据库密码：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(19, 131);
            this.label9.Name = "label9";
            this.label9.Size = new Size(80, 17);
            this.label9.TabIndex = 0;
            this.label9.Text = "服务器端口：";
            // 
            // textBoxPassWord2
            // 
            this.textBoxPassWord2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxPassWord2.Location = new Point(112, 66);
            this.textBoxPassWord2.Margin = new Padding(3, 4, 3, 4);
            this.textBoxPassWord2.Name = "textBoxPassWord2";
            this.textBoxPassWord2.Size = new Size(138, 23);
            this.textBoxPassWord2.TabIndex = 1;
            this.textBoxPassWord2.Text = "SuperMap";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(19, 100);
            this.label10.Name = "label10";
            this.label10.Size = new Size(80, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = "服务器地址：";
            // 
            // buttonLogin
            // 
            this.buttonLogin.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonLogin.Location = new Point(380, 223);
            this.buttonLogin.Margin = new Padding(3, 4, 3, 4);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new Size(80, 28);
            this.buttonLogin.TabIndex = 0;
            this.buttonLogin.Text = "连接(&L)";
            this.buttonLogin.UseVisualStyleBackColor = true;
            this.buttonLogin.Click += new EventHandler(this.buttonLogin_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(475, 223);
            this.buttonClose.Margin = new Padding(3, 4, 3, 4);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(80, 28);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "关 闭(&C)";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // frmLogin
            // 
            this.AcceptButton = this.buttonLogin;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(593, 267);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonLogin);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "连接数据库";
            this.Load += new EventHandler(this.frmLogin_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
