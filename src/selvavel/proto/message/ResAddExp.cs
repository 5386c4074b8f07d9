/*
 * Declares a protobuf-net message with an int level at field 1 and a long exp at field 2, both
 * optional and omitted at 0. Unknown fields are retained.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResAddExp")]
	public class ResAddExp : IExtensible
	{
		private int _level;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		private long _exp;
		/// <summary>
		/// exp is a 64-bit varint, so it holds values beyond int range. Varint int32 and int64
		/// share one wire type, so data written from an int field at number 2 also reads correctly
		/// here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long exp
		{
			get { return _exp; }
			set { _exp = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
