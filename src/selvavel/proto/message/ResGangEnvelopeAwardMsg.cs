/*
 * Protobuf-net contract for a response with two optional integers, type and num at fields 1 and 2,
 * one nested GangEnvelopeInfoMsg at field 3 and a repeated GangEnvelopeAwardMsg list at field 4.
 * Zero integers and a null envelope are left off the wire, and an empty awards list adds nothing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGangEnvelopeAwardMsg")]
	public class ResGangEnvelopeAwardMsg : IExtensible
	{
		
		private int _type;
		private int _num;
		private GangEnvelopeInfoMsg _envelope;
		private IExtension extensionObject;
		/// <summary>
		/// Readonly and preallocated, so it is never null. Decoding appends each field-4 entry in
		/// the order it arrives.
		/// </summary>
		private readonly List<GangEnvelopeAwardMsg> _awards = new List<GangEnvelopeAwardMsg>();
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		/// <summary>
		/// Null until set, so callers reading a decoded message should test it before use.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"envelope", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GangEnvelopeInfoMsg envelope
		{
			get { return _envelope; }
			set { _envelope = value; }
		}
		[global::ProtoBuf.ProtoMember(4, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<GangEnvelopeAwardMsg> awards
		{
			get { return _awards; }
		}
  
	    public ResGangEnvelopeAwardMsg() {}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
