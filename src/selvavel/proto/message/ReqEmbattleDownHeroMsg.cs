/*
 * Sends a single 64-bit downId as protobuf-net field 1. When downId is 0, the message encodes to
 * no bytes at all.
 */
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"ReqEmbattleDownHeroMsg")]
	public class ReqEmbattleDownHeroMsg : ProtoBuf.IExtensible
	{
		public ReqEmbattleDownHeroMsg() {}
		
		/// <summary>
		/// A long on the wire uses the same varint form as an int, so values up to 2147483647
		/// decode the same either way.
		/// </summary>
		private long _downId = default(long);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"downId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(long))]
		public long downId
		{
			get { return _downId; }
			set { _downId = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
