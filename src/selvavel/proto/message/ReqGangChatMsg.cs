/*
 * Protobuf-net contract for a request with a single integer, playerId, at field 1. An instance
 * with every value at its default serializes to zero bytes.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGangChatMsg")]
	public class ReqGangChatMsg : IExtensible
	{
		
		private int _playerId;
		private IExtension extensionObject;

		public ReqGangChatMsg() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// Renumbering this member would break compatibility with peers that read playerId from
			/// field 1.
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
