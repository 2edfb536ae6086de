/*
 * Decodes JCE bytes back into values and JceStruct objects by moving a single cursor, pos, forward
 * through buf. Each field begins with a head holding its tag and type. The typed Read methods call
 * headAt, which uses skipToTag to pass over lower-tagged fields with skipField, consumes the head,
 * and then reads the payload the type calls for. The cursor never moves back, so a struct's
 * ReadFrom must ask for its tags in ascending order; a lower tag asked after a higher one is
 * reported absent. Structs, lists and maps go through readObject, which recurses for nested
 * elements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Wup.Jce
{
	/// <summary>
	/// Reads fields in ascending tag order. Fields before the asked tag are skipped by their type;
	/// an absent optional tag returns the value passed in, an absent required tag throws
	/// JceDecodeException.
	/// </summary>
	public class JceInputStream
	{
		private byte[] buf;
		private int pos = 0;
		/// <summary>
		/// Used only for string values. setServerEncoding replaces it for later reads.
		/// </summary>
		private Encoding encoding = Encoding.UTF8;

		public JceInputStream(byte[] bs)
		{
			buf = bs;
		}

		public void setServerEncoding(string encodeName)
		{
			// Encoding.GetEncoding throws for a name it does not know, and the old encoding then
			// stays in place.
			encoding = Encoding.GetEncoding(encodeName);
		}

		private int readHead(out JceStructType type)
		{
			byte b = readByte();
			// The low four bits are the type and the high four are the tag. A high nibble of 15
			// means the tag is in the next byte, so tags 15 to 255 take two bytes. For example,
			// 0x21 gives tag 2 and type value 1, and 0xF1 0x14 gives tag 20.
			type = (JceStructType)(b & 0x0F);
			int tag = (b & 0xF0) >> 4;
			if (tag == 15)
			{
				tag = readByte();
			}
			return tag;
		}

		private byte readByte()
		{
			// Every read passes through here or through readBytes, so a truncated buffer surfaces
			// as JceDecodeException rather than as an index error.
			if (pos >= buf.Length)
			{
				throw new JceDecodeException("buffer ended early");
			}
			return buf[pos++];
		}

		private long readBigEndian(int size)
		{
			long v = 0;
			for (int i = 0; i < size; i++)
			{
				// Reads the most significant byte first: 01 2C with size 2 gives 300. The result
				// is unsigned within size bytes, and callers cast to short or int to get the sign
				// back.
				v = (v << 8) | readByte();
			}
			return v;
		}

		private byte[] readBytes(int len)
		{
			// Compares len with the remaining count rather than computing pos + len, so a huge len
			// cannot overflow the sum.
			if (len < 0 || len > buf.Length - pos)
			{
				throw new JceDecodeException("bad length " + len);
			}
			byte[] bytes = new byte[len];
			Array.Copy(buf, pos, bytes, 0, len);
			pos += len;
			return bytes;
		}

		/// <summary>
		/// Skips fields with lower tags. Leaves the position on the field's head when found;
		/// stops without consuming at a higher tag, a STRUCT_END or the end of the buffer.
		/// </summary>
		private bool skipToTag(int tag)
		{
			while (pos < buf.Length)
			{
				int start = pos;
				JceStructType type;
				int t = readHead(out type);
				// Tags are written in ascending order, so a higher tag or the end of the enclosing
				// struct means the asked tag is absent. pos is put back so that the next read, or
				// skipToStructEnd, sees that head again.
				if (type == JceStructType.STRUCT_END || t > tag)
				{
					pos = start;
					return false;
				}
				if (t == tag)
				{
					// Rewinds so that headAt can read the head itself and learn the type.
					pos = start;
					return true;
				}
				skipField(type);
			}
			return false;
		}

		private void skipToStructEnd()
		{
			JceStructType type;
			// Consumes every field left in the current struct and then its STRUCT_END. Nested
			// structs are passed over whole through skipField's STRUCT_BEGIN case.
			do
			{
				readHead(out type);
				skipField(type);
			}
			while (type != JceStructType.STRUCT_END);
		}

		private void skipField(JceStructType type)
		{
			switch (type)
			{
				case JceStructType.BYTE: readBytes(1); break;
				case JceStructType.SHORT: readBytes(2); break;
				case JceStructType.INT: readBytes(4); break;
				case JceStructType.LONG: readBytes(8); break;
				case JceStructType.FLOAT: readBytes(4); break;
				case JceStructType.DOUBLE: readBytes(8); break;
				// STRING1 has a one-byte unsigned length (0 to 255), and STRING4 has a four-byte
				// big-endian length.
				case JceStructType.STRING1: readBytes(readByte()); break;
				case JceStructType.STRING4: readBytes((int)readBigEndian(4)); break;
				case JceStructType.MAP:
				{
					int size = readSize();
					// Each entry is a key and a value, and each is a full field with its own head.
					for (int i = 0; i < size * 2; i++)
					{
						skipOneField();
					}
					break;
				}
				case JceStructType.LIST:
				{
					int size = readSize();
					for (int i = 0; i < size; i++)
					{
						skipOneField();
					}
					break;
				}
				case JceStructType.SIMPLE_LIST:
				{
					JceStructType t;
					// A SIMPLE_LIST holds a head for its element type, then an int length at tag
					// 0, then that many raw bytes, the same layout JceOutputStream uses for a byte
					// list.
					readHead(out t);
					readBytes(Read(0, 0, true));
					break;
				}
				case JceStructType.STRUCT_BEGIN: skipToStructEnd(); break;
				case JceStructType.STRUCT_END:
				case JceStructType.ZERO_TAG:
					break;
				default:
					throw new JceDecodeException("unknown type " + type);
			}
		}

		private void skipOneField()
		{
			JceStructType type;
			readHead(out type);
			skipField(type);
		}

		private JceStructType headAt(int tag, bool isRequire, out bool found)
		{
			found = skipToTag(tag);
			// Placeholder type for an absent tag; callers check found before they use it.
			JceStructType type = JceStructType.ZERO_TAG;
			if (found)
			{
				readHead(out type);
			}
			else if (isRequire)
			{
				throw new JceDecodeException("require field not exist, tag " + tag);
			}
			return type;
		}

		private long readInteger(long n, int tag, bool isRequire, JceStructType widest)
		{
			bool found;
			JceStructType type = headAt(tag, isRequire, out found);
			if (!found)
			{
				return n;
			}
			// Accepts a stored type that is not above widest in JceStructType's numeric order, and
			// also ZERO_TAG, which stands for 0. JceOutputStream writes each integer in the
			// smallest width that holds it, so Read(long) often meets a narrower type.
			if (type > widest && type != JceStructType.ZERO_TAG)
			{
				throw new JceDecodeException("type mismatch at tag " + tag + ": " + type);
			}
			switch (type)
			{
				case JceStructType.ZERO_TAG: return 0;
				// The casts sign-extend: byte 0xFF gives -1, and SHORT bytes FF FE give 65534,
				// which the cast turns into -2.
				case JceStructType.BYTE: return (sbyte)readByte();
				case JceStructType.SHORT: return (short)readBigEndian(2);
				case JceStructType.INT: return (int)readBigEndian(4);
				// Any other accepted type is read as eight bytes.
				default: return readBigEndian(8);
			}
		}

		public bool Read(bool b, int tag, bool isRequire)
		{
			// Any nonzero stored value reads as true.
			return readInteger(b ? 1 : 0, tag, isRequire, JceStructType.BYTE) != 0;
		}

		public byte Read(byte c, int tag, bool isRequire)
		{
			// A stored -1 comes back as byte 255.
			return (byte)readInteger(c, tag, isRequire, JceStructType.BYTE);
		}

		public short Read(short n, int tag, bool isRequire)
		{
			return (short)readInteger(n, tag, isRequire, JceStructType.SHORT);
		}

		public int Read(int n, int tag, bool isRequire)
		{
			return (int)readInteger(n, tag, isRequire, JceStructType.INT);
		}

		public long Read(long n, int tag, bool isRequire)
		{
			return readInteger(n, tag, isRequire, JceStructType.LONG);
		}

		public float Read(float f, int tag, bool isRequire)
		{
			bool found;
			JceStructType type = headAt(tag, isRequire, out found);
			if (!found)
			{
				return f;
			}
			switch (type)
			{
				case JceStructType.ZERO_TAG: return 0;
				// The four bytes are the float's IEEE bits in big-endian order. A DOUBLE at this
				// tag is refused.
				case JceStructType.FLOAT: return BitConverter.Int32BitsToSingle((int)readBigEndian(4));
				default: throw new JceDecodeException("type mismatch at tag " + tag + ": " + type);
			}
		}

		public string Read(string s, int tag, bool isRequire)
		{
			bool found;
			JceStructType type = headAt(tag, isRequire, out found);
			if (!found)
			{
				return s;
			}
			switch (type)
			{
				case JceStructType.STRING1: return encoding.GetString(readBytes(readByte()));
				case JceStructType.STRING4: return encoding.GetString(readBytes((int)readBigEndian(4)));
				default: throw new JceDecodeException("type mismatch at tag " + tag + ": " + type);
			}
		}

		/// <summary>
		/// For structs, lists and maps. The result is built from typeof(T), so o may be null;
		/// o is returned unchanged when an optional tag is absent.
		/// </summary>
		public object Read<T>(T o, int tag, bool isRequire)
		{
			return readObject(typeof(T), o, tag, isRequire);
		}

		private object readObject(Type t, object o, int tag, bool isRequire)
		{
			// Primitive and string types go back to the typed reads, with a null o standing for a
			// default of 0, false or null.
			if (t == typeof(bool)) return Read(o != null && (bool)o, tag, isRequire);
			if (t == typeof(byte)) return Read(o == null ? (byte)0 : (byte)o, tag, isRequire);
			if (t == typeof(short)) return Read(o == null ? (short)0 : (short)o, tag, isRequire);
			if (t == typeof(int)) return Read(o == null ? 0 : (int)o, tag, isRequire);
			if (t == typeof(long)) return Read(o == null ? 0L : (long)o, tag, isRequire);
			if (t == typeof(float)) return Read(o == null ? 0f : (float)o, tag, isRequire);
			if (t == typeof(string)) return Read((string)o, tag, isRequire);

			bool found;
			JceStructType type = headAt(tag, isRequire, out found);
			if (!found)
			{
				return o;
			}

			if (typeof(JceStruct).IsAssignableFrom(t) && type == JceStructType.STRUCT_BEGIN)
			{
				// The new struct starts from its constructor's defaults. After ReadFrom,
				// skipToStructEnd consumes the fields it did not ask for and the end marker, which
				// leaves pos on the outer struct's next field.
				JceStruct s = (JceStruct)Activator.CreateInstance(t);
				s.ReadFrom(this);
				skipToStructEnd();
				return s;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				Type elem = t.GetGenericArguments()[0];
				// A byte list sent as SIMPLE_LIST is taken as raw bytes; a byte list sent as LIST
				// is read element by element below.
				if (type == JceStructType.SIMPLE_LIST && elem == typeof(byte))
				{
					JceStructType h;
					readHead(out h);
					foreach (byte b in readBytes(Read(0, 0, true)))
					{
						list.Add(b);
					}
					return list;
				}
				if (type == JceStructType.LIST)
				{
					int size = readSize();
					for (int i = 0; i < size; i++)
					{
						// Each element is a whole field at tag 0 and is read as required; a null o
						// means each element struct is created fresh.
						list.Add(readObject(elem, null, 0, true));
					}
					return list;
				}
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>) && type == JceStructType.MAP)
			{
				IDictionary map = (IDictionary)Activator.CreateInstance(t);
				Type[] args = t.GetGenericArguments();
				int size = readSize();
				for (int i = 0; i < size; i++)
				{
					object key = readObject(args[0], null, 0, true);
					// Keys sit at tag 0 and values at tag 1. A repeated key keeps the last value
					// read.
					map[key] = readObject(args[1], null, 1, true);
				}
				return map;
			}
			// This is also reached for a JceStruct type whose stored type is not STRUCT_BEGIN.
			throw new JceDecodeException("type mismatch at tag " + tag + ": " + type + " for " + t);
		}

		private int readSize()
		{
			// A size is a required int field at tag 0, placed right after the container's head.
			int size = Read(0, 0, true);
			if (size < 0)
			{
				throw new JceDecodeException("bad size " + size);
			}
			return size;
		}
	}
}
