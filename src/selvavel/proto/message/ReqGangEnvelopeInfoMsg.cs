/*
 * Protobuf-net contract for a request with one integer, envelopeId, at field 1. It has the same
 * byte layout as the envelope award request, so the bytes alone do not tell the two apart.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGangEnvelopeInfoMsg")]
	public class ReqGangEnvelopeInfoMsg : IExtensible
	{
		
		private int _envelopeId;
		private IExtension extensionObject;

		public ReqGangEnvelopeInfoMsg() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// Omitted when 0, so a deserialized value of 0 may mean the field was absent.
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
