/*
 * Holds a single optional int res under tag 1. A value of 0 is not encoded, so unless extension
 * data is present a message with res 0 serializes to zero bytes and decodes with res back at 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"ResLadderReadyFightMsg")]
	public partial class ResLadderReadyFightMsg : global::ProtoBuf.IExtensible
	{
		public ResLadderReadyFightMsg() {}
		
		private int _res;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int res
		{
			get { return _res; }
			set { _res = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
