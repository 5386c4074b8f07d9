/*
 * Declares a protobuf-net message of four optional ints at field numbers 1 to 4: num, curNum,
 * getType and consume. Each one is omitted from the output when it is 0, so a reader gets 0 for
 * any value that was never set. Unknown field numbers met while reading are stored and written
 * back on the next serialization.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResAddDiamond")]
	public class ResAddDiamond : IExtensible
	{
		private int _num;
		/// <summary>
		/// Field numbers, not declaration order or names, fix each member's identity, so reordering
		/// these properties leaves the encoding unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}

		private int _curNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="curNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curNum
		{
			get { return _curNum; }
			set { _curNum = value; }
		}

		private int _getType;
		/// <summary>
		/// The property is named getType and is distinct from object.GetType because C# is
		/// case-sensitive.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="getType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int getType
		{
			get { return _getType; }
			set { _getType = value; }
		}

		private int _consume;
		/// <summary>
		/// Field 4 is the highest number used here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="consume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int consume
		{
			get { return _consume; }
			set { _consume = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// A field number this class does not declare, such as 5, lands in this extension storage
		/// during deserialization instead of being discarded.
		/// </summary>
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
