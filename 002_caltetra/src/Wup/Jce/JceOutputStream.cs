/*
 * Encodes values and JceStruct objects into JCE bytes in a memory stream, which toByteArray copies
 * out. Each Write emits a head byte with the tag and type, then the payload in big-endian order.
 * Integers narrow through the Write overloads to the smallest width that holds them, and zero
 * becomes a bare ZERO_TAG head. Write(object) dispatches on runtime type, so maps and lists
 * recurse through it for each element. A struct's fields must be written in ascending tag order,
 * because JceInputStream reads forward only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Wup.Jce
{
	/// <summary>
	/// Writes fields in JCE form: a head byte (tag and type) and then the value, big-endian.
	/// Null structs, lists and maps write nothing, so the reader sees the tag as absent.
	/// </summary>
	public class JceOutputStream
	{
		private MemoryStream ms = new MemoryStream();
		private Encoding encoding = Encoding.UTF8;

		public JceOutputStream()
		{
		}

		public void setServerEncoding(string encodeName)
		{
			encoding = Encoding.GetEncoding(encodeName);
		}

		public byte[] toByteArray()
		{
			return ms.ToArray();
		}

		private void writeHead(JceStructType type, int tag)
		{
			if (tag < 15)
			{
				// Tags below 15 share the byte with the type. From 15 up, the high nibble is 15
				// and the tag follows in its own byte, which holds at most 255.
				ms.WriteByte((byte)((tag << 4) | (int)type));
			}
			else
			{
				ms.WriteByte((byte)(0xF0 | (int)type));
				ms.WriteByte((byte)tag);
			}
		}

		private void writeBigEndian(long v, int size)
		{
			for (int i = size - 1; i >= 0; i--)
			{
				// Writes the most significant byte first: 300 with size 2 gives 01 2C.
				ms.WriteByte((byte)(v >> (i * 8)));
			}
		}

		public void Write(bool b, int tag)
		{
			Write((byte)(b ? 1 : 0), tag);
		}

		public void Write(byte b, int tag)
		{
			// A zero byte, and so any zero integer or false, costs only the head.
			if (b == 0)
			{
				writeHead(JceStructType.ZERO_TAG, tag);
			}
			else
			{
				writeHead(JceStructType.BYTE, tag);
				ms.WriteByte(b);
			}
		}

		public void Write(short n, int tag)
		{
			if (n >= sbyte.MinValue && n <= sbyte.MaxValue)
			{
				// Negative values keep their bits: -1 goes out as byte FF, which the reader
				// sign-extends back to -1.
				Write((byte)n, tag);
			}
			else
			{
				writeHead(JceStructType.SHORT, tag);
				writeBigEndian(n, 2);
			}
		}

		public void Write(int n, int tag)
		{
			// The range checks cascade: an int of 300 goes to Write(short) and is written as SHORT
			// 01 2C, while 5 goes on down to Write(byte).
			if (n >= short.MinValue && n <= short.MaxValue)
			{
				Write((short)n, tag);
			}
			else
			{
				writeHead(JceStructType.INT, tag);
				writeBigEndian(n, 4);
			}
		}

		public void Write(long n, int tag)
		{
			if (n >= int.MinValue && n <= int.MaxValue)
			{
				Write((int)n, tag);
			}
			else
			{
				writeHead(JceStructType.LONG, tag);
				writeBigEndian(n, 8);
			}
		}

		public void Write(float f, int tag)
		{
			writeHead(JceStructType.FLOAT, tag);
			writeBigEndian(BitConverter.SingleToInt32Bits(f), 4);
		}

		public void Write(string s, int tag)
		{
			byte[] bytes = encoding.GetBytes(s);
			// Up to 255 encoded bytes fit a one-byte length, and longer strings take STRING4. The
			// length counts encoded bytes, not characters.
			if (bytes.Length > 255)
			{
				writeHead(JceStructType.STRING4, tag);
				writeBigEndian(bytes.Length, 4);
			}
			else
			{
				writeHead(JceStructType.STRING1, tag);
				ms.WriteByte((byte)bytes.Length);
			}
			ms.Write(bytes, 0, bytes.Length);
		}

		public void Write(JceStruct o, int tag)
		{
			if (o == null)
			{
				return;
			}

			writeHead(JceStructType.STRUCT_BEGIN, tag);
			o.WriteTo(this);
			// The end marker always uses tag 0.
			writeHead(JceStructType.STRUCT_END, 0);
		}

		public void Write(IDictionary m, int tag)
		{
			if (m == null)
			{
				return;
			}

			writeHead(JceStructType.MAP, tag);
			Write(m.Count, 0);
			foreach (DictionaryEntry en in m)
			{
				// Keys go at tag 0 and values at tag 1, matching how readObject reads maps.
				Write(en.Key, 0);
				Write(en.Value, 1);
			}
		}

		/// <summary>
		/// Dispatches on the runtime type: primitives, strings, structs, maps and lists. A byte
		/// list goes out as SIMPLE_LIST; any other list as LIST with its elements at tag 0.
		/// </summary>
		public void Write(object o, int tag)
		{
			if (o == null)
			{
				return;
			}

			if (o is bool) Write((bool)o, tag);
			else if (o is byte) Write((byte)o, tag);
			else if (o is short) Write((short)o, tag);
			else if (o is int) Write((int)o, tag);
			else if (o is long) Write((long)o, tag);
			else if (o is float) Write((float)o, tag);
			else if (o is string) Write((string)o, tag);
			else if (o is JceStruct) Write((JceStruct)o, tag);
			else if (o is IDictionary) Write((IDictionary)o, tag);
			else if (o is List<byte>)
			{
				List<byte> bytes = (List<byte>)o;
				writeHead(JceStructType.SIMPLE_LIST, tag);
				// Writes the element head, then the count at tag 0, then the raw bytes with no
				// per-byte heads.
				writeHead(JceStructType.BYTE, 0);
				Write(bytes.Count, 0);
				ms.Write(bytes.ToArray(), 0, bytes.Count);
			}
			else if (o is IList)
			{
				IList list = (IList)o;
				writeHead(JceStructType.LIST, tag);
				Write(list.Count, 0);
				foreach (object e in list)
				{
					Write(e, 0);
				}
			}
			else
			{
				throw new ArgumentException("JceOutputStream cannot write type " + o.GetType());
			}
		}
	}
}
