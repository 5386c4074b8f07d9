/*
 * Protobuf-net contract for a response with one nested GangEnvelopeInfoMsg at field 1 and a
 * repeated GangEnvelopeAwardMsg list at field 2. It matches the award response without its two
 * integer fields, with the tags shifted down.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGangEnvelopeInfoMsg")]
	public class ResGangEnvelopeInfoMsg : IExtensible
	{
		
		private GangEnvelopeInfoMsg _envelope;
		private IExtension extensionObject;
		private readonly List<GangEnvelopeAwardMsg> _awards = new List<GangEnvelopeAwardMsg>();
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"envelope", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GangEnvelopeInfoMsg envelope
		{
			get { return _envelope; }
			set { _envelope = value; }
		}
		/// <summary>
		/// The list is get-only and never null; when it has no entries, field 2 is absent from the
		/// bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<GangEnvelopeAwardMsg> awards
		{
			get { return _awards; }
		}
  
	    public ResGangEnvelopeInfoMsg() {}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
