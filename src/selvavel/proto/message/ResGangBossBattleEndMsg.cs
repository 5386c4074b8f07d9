/*
 * Protobuf-net contract for a response with two optional integers, type at field 1 and cash at
 * field 2, plus an extension object for unknown fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGangBossBattleEndMsg")]
	public class ResGangBossBattleEndMsg : IExtensible
	{
		
		private int _type;
		private int _cash;
		private IExtension extensionObject;

		public ResGangBossBattleEndMsg() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// A cash value of 150 is written as tag byte 16, then 0x96 0x01. A value of 0 is omitted,
		/// so an absent cash and a zero cash read back the same.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cash
		{
			get { return _cash; }
			set { _cash = value; }
		}
	}
}
