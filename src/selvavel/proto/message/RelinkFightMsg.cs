/*
 * Pairs a playerId with a siteId as two optional varint ints under tags 1 and 2. Either one left
 * at 0 is omitted from the encoded message, so the receiver cannot tell 0 from absent, while any
 * unknown tags are held in the extension object and written again on re-serialization.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"RelinkFightMsg")]
	public partial class RelinkFightMsg : global::ProtoBuf.IExtensible
	{
		public RelinkFightMsg() {}
		
		private int _playerId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private int _siteId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"siteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int siteId
		{
			get { return _siteId; }
			set { _siteId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
