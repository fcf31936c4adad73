/*
 * Starts the dongle test window and runs its message loop until it closes.
 */
using System;
using System.Windows.Forms;

namespace nt77
{
	static class Program
	{
		//程序入口 打开加密锁测试窗口
		[STAThread]
		static void Main()
		{
			Application.Run(new NT77Form());
		}
	}
}
