/*
 * Describes one element of partnerlist in ReqPartnerEmbattleMsg: a 64-bit id and an int site, both
 * written by protobuf-net as varints.
 */
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"EmbattlePartnerMsg")]
	public class EmbattlePartnerMsg : ProtoBuf.IExtensible
	{
		public EmbattlePartnerMsg() {}
		
		/// <summary>
		/// The long id uses the same varint encoding as the int fields, so a value such as
		/// 5000000000 fits here although it would not fit an int. Zero is omitted.
		/// </summary>
		private long _id = default(long);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(long))]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _site = default(int);
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"site", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int site
		{
			get { return _site; }
			set { _site = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
