/*
 * Protobuf-net contract for a request holding one integer, targetPlayerId, as field 1, plus the
 * extension object that preserves unknown incoming fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGangChatListMsg")]
	public class ReqGangChatListMsg : IExtensible
	{
		
		private int _targetPlayerId;
		private IExtension extensionObject;

		public ReqGangChatListMsg() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// Negative ids are valid ints, but as sign-extended varints each one takes ten bytes
			/// on the wire.
			/// </summary>
			[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targetPlayerId
		{
			get { return _targetPlayerId; }
			set { _targetPlayerId = value; }
		}
	}
}
