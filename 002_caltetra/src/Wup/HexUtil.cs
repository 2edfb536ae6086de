using System;
using System.Text;

namespace Wup
{
	/// <summary>
	/// Two hex characters per byte; the host bridge passes JCE payloads in this form.
	/// </summary>
	public class HexUtil
	{
		public static string bytes2HexStr(byte[] bytes)
		{
			if (bytes == null)
			{
				return null;
			}

			StringBuilder sb = new StringBuilder(bytes.Length * 2);
			foreach (byte b in bytes)
			{
				sb.Append(b.ToString("X2"));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Accepts either case. A non-hex character throws FormatException; an odd trailing
		/// character is ignored.
		/// </summary>
		public static byte[] hexStr2Bytes(string str)
		{
			if (str == null)
			{
				return null;
			}

			byte[] bytes = new byte[str.Length / 2];
			for (int i = 0; i < bytes.Length; i++)
			{
				bytes[i] = Convert.ToByte(str.Substring(i * 2, 2), 16);
			}
			return bytes;
		}
	}
}
