using UnityEngine;

namespace Wup.Jce
{
	/// <summary>
	/// Field type codes written on the wire; they must match the peer's codes, so never renumber
	/// them.
	/// </summary>
	internal enum JceStructType
	{
		BYTE = 0,			// 代表Int8和Bool
		SHORT = 1,			// 代表Int16
		INT = 2,			// 代表Int32
		LONG = 3,			// 代表Int64
		FLOAT = 4,
		DOUBLE = 5,
		STRING1 = 6,		// 代表长度小于256字节的String
		STRING4 = 7,		// 代表长度大于256字节的String
		MAP = 8,
		LIST = 9,
		STRUCT_BEGIN = 10,	// Struct开始标志，配套的StructEnd应当出现在结构的最后一个字段
		STRUCT_END = 11,	// Struct结束标志
		ZERO_TAG = 12,
		SIMPLE_LIST = 13
	};
}
