using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Wup.Jce
{
	/// <summary>
	/// Appends one "name: value" line per field, indented by level with tabs; nested structs,
	/// lists and maps go one level deeper.
	/// </summary>
	public class JceDisplayer
	{
		private StringBuilder sb;
		private int _level = 0;

		public JceDisplayer(StringBuilder sb, int level)
		{
			this.sb = sb;
			this._level = level;
		}

		private void ps(string fieldName)
		{
			sb.Append('\t', _level);
			if (fieldName != null)
			{
				sb.Append(fieldName).Append(": ");
			}
		}

		public JceDisplayer Display(bool b, string fieldName)
		{
			ps(fieldName);
			sb.Append(b ? 'T' : 'F').Append('\n');
			return this;
		}

		public JceDisplayer Display(string s, string fieldName)
		{
			ps(fieldName);
			sb.Append(s ?? "null").Append('\n');
			return this;
		}

		public JceDisplayer Display(JceStruct s, string fieldName)
		{
			ps(fieldName);
			if (s == null)
			{
				sb.Append("null\n");
				return this;
			}
			sb.Append("{\n");
			s.Display(sb, _level + 1);
			ps(null);
			sb.Append("}\n");
			return this;
		}

		public JceDisplayer Display<T>(List<T> list, string fieldName)
		{
			return Display((object)list, fieldName);
		}

		/// <summary>
		/// Lists and maps print their size and then each element one level deeper; numbers and
		/// anything else print their ToString.
		/// </summary>
		public JceDisplayer Display(object o, string fieldName)
		{
			if (o is JceStruct) return Display((JceStruct)o, fieldName);
			if (o is string) return Display((string)o, fieldName);
			if (o is bool) return Display((bool)o, fieldName);

			ps(fieldName);
			if (o == null)
			{
				sb.Append("null\n");
				return this;
			}
			if (!(o is IDictionary) && !(o is IList))
			{
				sb.Append(o).Append('\n');
				return this;
			}
			JceDisplayer inner = new JceDisplayer(sb, _level + 1);
			if (o is IDictionary)
			{
				IDictionary m = (IDictionary)o;
				sb.Append(m.Count).Append(", {\n");
				foreach (DictionaryEntry en in m)
				{
					inner.Display(en.Key, null);
					inner.Display(en.Value, null);
				}
			}
			else
			{
				IList list = (IList)o;
				sb.Append(list.Count).Append(", [\n");
				foreach (object e in list)
				{
					inner.Display(e, null);
				}
			}
			ps(null);
			sb.Append(o is IDictionary ? "}\n" : "]\n");
			return this;
		}
	}
}
