// 替身：NT77 加密锁及其驱动库（真锁和厂家的库在这里没有）。
// 模拟一把锁，由环境变量插入：NT77_CODE 识别码，NT77_PASSWORD 登录密码，NT77_HARDWARE_ID 硬件序列号。
using System;
using System.Text;

namespace NT77
{
	public class NT77
	{
		//错误码
		const int NotFound = 101;
		const int WrongPassword = 102;
		const int NotLoggedIn = 103;
		const int OutOfRange = 104;

		static bool found;
		static bool loggedIn;
		static byte[] storage = new byte[1024]; //存储区 进程内有效

		public static int NTFindFirst(string code)
		{
			string own = Environment.GetEnvironmentVariable("NT77_CODE");
			found = own != null && own == code;
			loggedIn = false;
			return found ? 0 : NotFound;
		}

		public static int NTGetHardwareID(StringBuilder sb)
		{
			if (!found) return NotFound;
			sb.Append(Environment.GetEnvironmentVariable("NT77_HARDWARE_ID"));
			return 0;
		}

		public static int NTLogin(string password)
		{
			if (!found) return NotFound;
			loggedIn = password == Environment.GetEnvironmentVariable("NT77_PASSWORD");
			return loggedIn ? 0 : WrongPassword;
		}

		public static int NTWrite(int offset, int count, byte[] buf)
		{
			int rtn = Check(offset, count, buf);
			if (rtn == 0) Array.Copy(buf, 0, storage, offset, count);
			return rtn;
		}

		public static int NTRead(int offset, int count, byte[] buf)
		{
			int rtn = Check(offset, count, buf);
			if (rtn == 0) Array.Copy(storage, offset, buf, 0, count);
			return rtn;
		}

		public static int NTLogout()
		{
			loggedIn = false;
			return 0;
		}

		//读写前检查登录和范围
		static int Check(int offset, int count, byte[] buf)
		{
			if (!loggedIn) return NotLoggedIn;
			if (offset < 0 || count < 0 || offset + count > storage.Length || count > buf.Length) return OutOfRange;
			return 0;
		}
	}
}
