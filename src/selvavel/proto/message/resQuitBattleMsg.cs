/*
 * Holds a single optional battleType int under tag 1, encoded as a two's-complement varint. A
 * battleType of 0 is not written, so a message carrying only 0 encodes to no bytes and decodes
 * back to 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"resQuitBattleMsg")]
	public partial class resQuitBattleMsg : global::ProtoBuf.IExtensible
	{
		public resQuitBattleMsg() {}
		
		private int _battleType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int battleType
		{
			get { return _battleType; }
			set { _battleType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
