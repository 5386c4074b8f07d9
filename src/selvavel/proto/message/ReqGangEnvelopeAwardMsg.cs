/*
 * Protobuf-net contract for a request holding one integer, envelopeId, as field 1. Unknown fields
 * from a sender are kept in extensionObject rather than dropped.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGangEnvelopeAwardMsg")]
	public class ReqGangEnvelopeAwardMsg : IExtensible
	{
		
		private int _envelopeId;
		private IExtension extensionObject;

		public ReqGangEnvelopeAwardMsg() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// An envelopeId of 1 is written as the two bytes 8 and 1.
			/// </summary>
			[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"envelopeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int envelopeId
		{
			get { return _envelopeId; }
			set { _envelopeId = value; }
		}
	}
}
