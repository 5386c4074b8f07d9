/*
 * Protobuf-net contract for a response with two repeated nested fields: GangEnvelopeInfoMsg
 * entries under envelopes at field 1 and GangEnvelopeRank entries under randks at field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGangEnvelopeListMsg")]
	public class ResGangEnvelopeListMsg : IExtensible
	{
		
		private IExtension extensionObject;
		private readonly List<GangEnvelopeInfoMsg> _envelopes = new List<GangEnvelopeInfoMsg>();
		[global::ProtoBuf.ProtoMember(1, Name=@"envelopes", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<GangEnvelopeInfoMsg> envelopes
		{
			get { return _envelopes; }
		}
		
		/// <summary>
		/// Like envelopes, this list is readonly and created with the instance, so it is never null
		/// and decoding adds to it.
		/// </summary>
		private readonly List<GangEnvelopeRank> _randks = new List<GangEnvelopeRank>();
		[global::ProtoBuf.ProtoMember(2, Name=@"randks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<GangEnvelopeRank> randks
		{
			get { return _randks; }
		}
  
	    public ResGangEnvelopeListMsg() {}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
