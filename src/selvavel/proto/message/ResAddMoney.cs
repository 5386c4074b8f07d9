/*
 * Declares a protobuf-net message with two optional ints, num at field 1 and curNum at field 2.
 * Each is left off the wire when 0, and unknown fields are preserved.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResAddMoney")]
	public class ResAddMoney : IExtensible
	{
		private int _num;
		/// <summary>
		/// TwosComplement varint encoding makes a negative num ten bytes long.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}

		private int _curNum;
		/// <summary>
		/// A reader that finds no field 2 leaves curNum at 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="curNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curNum
		{
			get { return _curNum; }
			set { _curNum = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
