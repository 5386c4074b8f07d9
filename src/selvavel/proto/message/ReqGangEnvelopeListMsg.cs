/*
 * Protobuf-net contract for a request carrying one integer, playerId, as field 1, plus an
 * extension object for fields not declared here.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGangEnvelopeListMsg")]
	public class ReqGangEnvelopeListMsg : IExtensible
	{
		
		private int _playerId;
		private IExtension extensionObject;

		public ReqGangEnvelopeListMsg() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// The default of 0 is not written; any other value goes out as tag byte 8, then a
			/// varint.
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
