/*
 * Declares a protobuf-net message with one optional int, vipLv, at field number 1. It keeps
 * unknown fields so they are not lost when the message is re-serialized.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResBuyVipGift")]
	public class ResBuyVipGift : IExtensible
	{
		private int _vipLv;
		/// <summary>
		/// An unset value and 0 produce the same bytes, namely none.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vipLv
		{
			get { return _vipLv; }
			set { _vipLv = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
