/*
 * Declares a protobuf-net message with two optional ints, num at field 1 and curNum at field 2.
 * Each is dropped from output when 0, and unknown fields are preserved.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResSynReputation")]
	public class ResSynReputation : IExtensible
	{
		private int _num;
		/// <summary>
		/// Negative values encode as ten-byte varints.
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
		/// Field 2 deserializes independently of field 1, so either may be present without the
		/// other.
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
