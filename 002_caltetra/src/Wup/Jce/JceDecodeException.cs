using System;

namespace Wup.Jce
{
	/// <summary>
	/// Thrown when the bytes cannot be decoded: a required tag is missing, a field has an
	/// unexpected type, or the buffer ends early.
	/// </summary>
	public class JceDecodeException : Exception
	{
		public JceDecodeException(string message) : base(message)
		{
		}
	}
}
