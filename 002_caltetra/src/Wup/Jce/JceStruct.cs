using System.Text;

namespace Wup.Jce
{
	/// <summary>
	/// Base of every serializable struct. Readers build subclasses by reflection, so each one needs
	/// a public parameterless constructor.
	/// </summary>
	public abstract class JceStruct
	{
		public abstract void WriteTo(JceOutputStream _os);

		public abstract void ReadFrom(JceInputStream _is);

		public virtual void Display(StringBuilder _os, int _level)
		{
		}
	}
}
