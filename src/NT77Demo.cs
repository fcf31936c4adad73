/*
 * A Windows Forms test panel in which each button makes one static call on NT77.NT77: find,
 * hardware ID, login, write, read or logout. Every handler stores the call's return code in the
 * shared Rtn field and adds one line to listBox1, treating zero as success and logging any other
 * value as an error code. The form itself enforces no call order. The read and write handlers both
 * use fixed values for the offset (0) and the byte count (64).
 */
using System;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace nt77
{
	public class NT77Form : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button btnNTRead;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnNTWrite;
        private System.Windows.Forms.Button btnNTGetHardwareID;
        private System.Windows.Forms.Button btnNTLogin;
        private System.Windows.Forms.Button btnFindFirst;
        internal System.Windows.Forms.Label Label4;
        private System.Windows.Forms.TextBox textID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textNTpassword;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textNTCode;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button btnNTLogout;
 
        /// <summary>
        /// Holds the return code of the most recent NT77 call and is overwritten by every handler;
        /// it starts at 1, so it reads as non-zero until a call succeeds.
        /// </summary>
        int Rtn = 1; 
        /// <summary>
        /// Write payload; 'F' is ASCII, so gb2312 encodes each character as exactly one byte.
        /// </summary>
        string sStr = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";  
        private System.ComponentModel.IContainer components = null;
 
        //界面构造方法 由系统自动生成
        public NT77Form()
        {

            // Creates the controls and attaches the Click handlers, so it must run before any
            // handler reads the text boxes.
            InitializeComponent();

        }

        private void btnFindFirst_Click(object sender, System.EventArgs e)
        {

            // Passes the identification code text from textNTCode, which the designer caps at 32
            // characters.
            string uid = textNTCode.Text;// 加密锁识别码

            Rtn = NT77.NT77.NTFindFirst(uid); //查找NT77加密锁

            if (Rtn != 0) //如果返回值不是成功
            {
                listBox1.Items.Add("加密锁错误码为:" + Rtn.ToString());//打印错误码     
            }
            else
            {
                listBox1.Items.Add("查询到加密锁"); //打印“查询到加密锁”
            }
        }

        private void btnNTGetHardwareID_Click(object sender, System.EventArgs e)
        {
            // Capacity of 32 matches the 32-character MaxLength of textID, where a successful
            // result is shown.
            StringBuilder sb = new StringBuilder(32);//申请32字节的存放硬件序列号的空间

            Rtn = NT77.NT77.NTGetHardwareID(sb);      //获取硬件序列号

            if (Rtn != 0)     //如果返回值不成功
            {
                listBox1.Items.Add("获取硬件序列号失败 错误码:" + Rtn.ToString());//打印错误码         
            }
            else
            {
                listBox1.Items.Add("获取硬件序列号成功" + sb.ToString());//打印硬件序列号
                // textID is filled only on success, so after a failure it keeps its previous
                // content.
                textID.Text = sb.ToString();
            }
        }

        private void btnNTLogin_Click(object sender, System.EventArgs e)
        {
            string spw = textNTpassword.Text;// 登录密码

            Rtn = NT77.NT77.NTLogin(spw); //用户登录加密锁

            if (Rtn != 0)   //如果返回值不成功
            {
                listBox1.Items.Add("登录加密锁失败，错误码为:" + Rtn.ToString());//打印错误码             
            }
            else
            {
                listBox1.Items.Add("登录加密锁成功");//打印“登录加密锁成功”          
            }
        }

        private void btnNTWrite_Click(object sender, System.EventArgs e)
        {
            int iOffset = 0;        //读写数据的起始地址
            int iByteCount = 64;     //读写数据的字节数
            // The whole encoded string is passed, and iByteCount = 64 is passed separately
            // alongside it.
            byte[] bSendbuf = Encoding.GetEncoding("gb2312").GetBytes(sStr);   //对须写入加密锁的数据进行编码

            Rtn = NT77.NT77.NTWrite(iOffset, iByteCount, bSendbuf);         //往加密锁写入数据

            if (Rtn != 0)     //如果返回值不成功
            {
                listBox1.Items.Add("写入数据失败，错误码:" + Rtn.ToString());//打印错误码            
            }
            else
            {
                listBox1.Items.Add("写入数据成功写入数据为：" + Encoding.Default.GetString(bSendbuf));//打印“写入成功”
            }

        }

        private void btnNTRead_Click(object sender, System.EventArgs e)
        {
            int iOffset = 0;        //读写数据的起始地址
            int iByteCount = 64;     //读写数据的字节数
            // Buffer length equals iByteCount, so a successful call can fill exactly 64 bytes
            // starting at offset 0.
            byte[] bRevbuf = new byte[iByteCount];  //创建存放加密锁数据的空间

            Rtn = NT77.NT77.NTRead(iOffset, iByteCount, bRevbuf);           //从加密锁读取数据

            if (Rtn != 0) //如果返回值不成功
            {
                listBox1.Items.Add("读取数据失败，错误码:" + Rtn.ToString());//打印错误码           
            }
            else
            {
                // All 64 bytes are decoded, including any that the write did not set.
                listBox1.Items.Add("读取数据成功数据为：" + Encoding.Default.GetString(bRevbuf));//打印“读取成功”
            }
        }

        private void btnNTLogout_Click(object sender, System.EventArgs e)
        {
            Rtn = NT77.NT77.NTLogout(); //用户登出加密锁

            listBox1.Items.Add("登出加密锁成功");//打印“登出加密锁成功”    
        }

        /// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call, where disposing is true, releases the component
			// container; base.Dispose then runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

	

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnNTRead = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnNTWrite = new System.Windows.Forms.Button();
            this.btnNTGetHardwareID = new System.Windows.Forms.Button();
            this.btnNTLogin = new System.Windows.Forms.Button();
            this.btnFindFirst = new System.Windows.Forms.Button();
            this.Label4 = new System.Windows.Forms.Label();
            this.textID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textNTpassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textNTCode = new System.Windows.Forms.TextBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.btnNTLogout = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNTRead
            // 
            this.btnNTRead.Location = new System.Drawing.Point(445, 92);
            this.btnNTRead.Name = "btnNTRead";
            this.btnNTRead.Size = new System.Drawing.Size(99, 23);
            this.btnNTRead.TabIndex = 33;
            this.btnNTRead.Text = "存储区读取";
            this.btnNTRead.UseVisualStyleBackColor = true;
            this.btnNTRead.Click += new System.EventHandler(this.btnNTRead_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnNTRead);
            this.groupBox1.Controls.Add(this.btnNTWrite);
            this.groupBox1.Controls.Add(this.btnNTLogout);
            this.groupBox1.Controls.Add(this.btnNTGetHardwareID);
            this.groupBox1.Controls.Add(this.btnNTLogin);
            this.groupBox1.Controls.Add(this.btnFindFirst);
            this.groupBox1.Controls.Add(this.Label4);
            this.groupBox1.Controls.Add(this.textID);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textNTpassword);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textNTCode);
            this.groupBox1.Location = new System.Drawing.Point(12, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(554, 168);
            this.groupBox1.TabIndex = 36;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "加密锁测试";
            // 
            // btnNTWrite
            // 
            this.btnNTWrite.Location = new System.Drawing.Point(340, 92);
            this.btnNTWrite.Name = "btnNTWrite";
            this.btnNTWrite.Size = new System.Drawing.Size(99, 23);
            this.btnNTWrite.TabIndex = 33;
            this.btnNTWrite.Text = "存储区写入";
            this.btnNTWrite.UseVisualStyleBackColor = true;
            this.btnNTWrite.Click += new System.EventHandler(this.btnNTWrite_Click);
            // 
            // btnNTGetHardwareID
            // 
            this.btnNTGetHardwareID.Location = new System.Drawing.Point(340, 63);
            this.btnNTGetHardwareID.Name = "btnNTGetHardwareID";
            this.btnNTGetHardwareID.Size = new System.Drawing.Size(99, 23);
            this.btnNTGetHardwareID.TabIndex = 33;
            this.btnNTGetHardwareID.Text = "获取硬件序列号";
            this.btnNTGetHardwareID.UseVisualStyleBackColor = true;
            this.btnNTGetHardwareID.Click += new System.EventHandler(this.btnNTGetHardwareID_Click);
            // 
            // btnNTLogin
            // 
            this.btnNTLogin.Location = new System.Drawing.Point(445, 34);
            this.btnNTLogin.Name = "btnNTLogin";
            this.btnNTLogin.Size = new System.Drawing.Size(99, 23);
            this.btnNTLogin.TabIndex = 33;
            this.btnNTLogin.Text = "登录";
            this.btnNTLogin.UseVisualStyleBackColor = true;
            this.btnNTLogin.Click += new System.EventHandler(this.btnNTLogin_Click);
            // 
            // btnFindFirst
            // 
            this.btnFindFirst.Location = new System.Drawing.Point(340, 34);
            this.btnFindFirst.Name = "btnFindFirst";
            this.btnFindFirst.Size = new System.Drawing.Size(99, 23);
            this.btnFindFirst.TabIndex = 27;
            this.btnFindFirst.Text = "查找";
            this.btnFindFirst.UseVisualStyleBackColor = true;
            this.btnFindFirst.Click += new System.EventHandler(this.btnFindFirst_Click);
            // 
            // Label4
            // 
            this.Label4.Location = new System.Drawing.Point(6, 124);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(314, 41);
            this.Label4.TabIndex = 26;
            this.Label4.Text = "    存储数据读写测试！默认写入为64个F，字节读写位置从0开始，字节操作长度为64，如需修改请修改代码";
            // 
            // textID
            // 
            this.textID.Location = new System.Drawing.Point(89, 65);
            this.textID.MaxLength = 32;
            this.textID.Name = "textID";
            this.textID.Size = new System.Drawing.Size(231, 21);
            this.textID.TabIndex = 24;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 23;
            this.label2.Text = "硬件序列号";
            // 
            // textNTpassword
            // 
            this.textNTpassword.Location = new System.Drawing.Point(89, 92);
            this.textNTpassword.MaxLength = 32;
            this.textNTpassword.Name = "textNTpassword";
            this.textNTpassword.Size = new System.Drawing.Size(231, 21);
            this.textNTpassword.TabIndex = 21;
            this.textNTpassword.Text = "YOUR_LOGIN_PASSWORD";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 20;
            this.label3.Text = "登录密码";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "加密锁识别码";
            // 
            // textNTCode
            // 
            this.textNTCode.Location = new System.Drawing.Point(89, 36);
            this.textNTCode.MaxLength = 32;
            this.textNTCode.Name = "textNTCode";
            this.textNTCode.Size = new System.Drawing.Size(231, 21);
            this.textNTCode.TabIndex = 19;
            this.textNTCode.Text = "1234567890ABCDEF";
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(12, 182);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(554, 124);
            this.listBox1.TabIndex = 34;
            // 
            // btnNTLogout
            // 
            this.btnNTLogout.Location = new System.Drawing.Point(340, 124);
            this.btnNTLogout.Name = "btnNTLogout";
            this.btnNTLogout.Size = new System.Drawing.Size(99, 23);
            this.btnNTLogout.TabIndex = 37;
            this.btnNTLogout.Text = "登出";
            this.btnNTLogout.UseVisualStyleBackColor = true;
            this.btnNTLogout.Click += new System.EventHandler(this.btnNTLogout_Click);
            // 
            // NT77Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 318);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.listBox1);
            this.Name = "NT77Form";
            this.Text = "NT77Demo";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion



	}
}
