/*
 * Drives the dongle window through its own buttons, against the stub lock that the environment
 * variables describe. xUnit builds a new instance, and so a new shown form, for each test and
 * disposes it afterwards. Press clicks a button and returns the last line of listBox1, so each
 * assertion checks the newest message. Reading and writing need a find and then a login first,
 * which FindAndLogin performs.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace nt77
{
	//通过窗口本身测试各按钮 替身锁由环境变量插入
	public class NT77FormTests : IDisposable
	{
		NT77Form form;

		public NT77FormTests()
		{
			Environment.SetEnvironmentVariable("NT77_CODE", "TEST-CODE-01");
			Environment.SetEnvironmentVariable("NT77_PASSWORD", "test-password");
			Environment.SetEnvironmentVariable("NT77_HARDWARE_ID", "HW-0042");
			form = new NT77Form();
			// Shown so the buttons are visible and selectable, because PerformClick does nothing
			// on a control that cannot be selected.
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		Control Find(string name)
		{
			// Searches nested containers too, and throws if no control has that name.
			return form.Controls.Find(name, true)[0];
		}

		//按下按钮 返回列表中的新一行
		string Press(string button)
		{
			((Button)Find(button)).PerformClick();
			ListBox list = (ListBox)Find("listBox1");
			return (string)list.Items[list.Items.Count - 1];
		}

		void FindAndLogin()
		{
			Find("textNTCode").Text = "TEST-CODE-01";
			Press("btnFindFirst");
			Find("textNTpassword").Text = "test-password";
			Assert.Equal("登录加密锁成功", Press("btnNTLogin"));
		}

		[Fact]
		public void Start_OpensTheWindow()
		{
			string title = null;
			EventHandler idle = null;
			idle = (s, e) =>
			{
				Application.Idle -= idle;
				// Main's window opened after this test's own form, so it is last; closing it ends
				// Application.Run and lets Invoke return.
				Form opened = Application.OpenForms[Application.OpenForms.Count - 1];
				title = opened.Text;
				opened.Close();
			};
			Application.Idle += idle;
			typeof(NT77Form).Assembly.EntryPoint.Invoke(null, null);
			Assert.Equal("NT77Demo", title);
		}

		[Fact]
		public void Find_MatchesTheIdentifierCode()
		{
			Find("textNTCode").Text = "TEST-CODE-01";
			Assert.Equal("查询到加密锁", Press("btnFindFirst"));
			Find("textNTCode").Text = "WRONG-CODE";
			Assert.Equal("加密锁错误码为:101", Press("btnFindFirst"));
		}

		[Fact]
		public void GetHardwareID_ShowsTheSerialNumber()
		{
			Find("textNTCode").Text = "TEST-CODE-01";
			Press("btnFindFirst");
			Assert.Equal("获取硬件序列号成功HW-0042", Press("btnNTGetHardwareID"));
			Assert.Equal("HW-0042", Find("textID").Text);
		}

		[Fact]
		public void Login_ChecksThePassword()
		{
			FindAndLogin();
			Find("textNTpassword").Text = "";
			Assert.Equal("登录加密锁失败，错误码为:102", Press("btnNTLogin"));
		}

		[Fact]
		public void WriteThenRead_GivesBackTheSixtyFourFs()
		{
			FindAndLogin();
			Assert.StartsWith("写入数据成功", Press("btnNTWrite"));
			Assert.Equal("读取数据成功数据为：" + new string('F', 64), Press("btnNTRead"));
		}

		[Fact]
		public void Logout_EndsReadAccess()
		{
			FindAndLogin();
			Assert.Equal("登出加密锁成功", Press("btnNTLogout"));
			// The lock is still found here, so 103 shows that logging out alone ended read access.
			Assert.Equal("读取数据失败，错误码:103", Press("btnNTRead"));
		}
	}
}
