/*
 * Protobuf-net contract for a request made of one integer, playerId, at field 1. It has the same
 * shape as the boss-call request but its own contract name.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGangBossMsg")]
	public class ReqGangBossMsg : IExtensible
	{
		
		private int _playerId;
		private IExtension extensionObject;

		public ReqGangBossMsg() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// TwosComplement means a plain varint: a playerId of 300 is written as tag 8, then
			/// bytes 0xAC 0x02.
			/// </summary>
			[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
	}
}
