/*
 * Declares a protobuf-net message with two optional ints, num at field 1 and curNum at field 2,
 * each omitted at 0. Fields the class does not know are stored for re-serialization.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResAddSoulPoint")]
	public class ResAddSoulPoint : IExtensible
	{
		private int _num;
		/// <summary>
		/// Zero and absent are indistinguishable after deserialization.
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
		/// Field numbers 1 and 2 must stay unique within this contract.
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
