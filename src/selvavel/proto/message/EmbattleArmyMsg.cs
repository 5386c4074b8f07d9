/*
 * Holds one entry of the armylist in ReqArmyEmbattleMsg as two optional varint fields, id and
 * site, numbered 1 and 2 for protobuf-net. An extension store keeps any unknown fields read from
 * the wire, so they are written back out on re-serialization.
 */
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"EmbattleArmyMsg")]
	public class EmbattleArmyMsg : ProtoBuf.IExtensible
	{
		public EmbattleArmyMsg() {}
		
		/// <summary>
		/// Zero equals the DefaultValue, so protobuf-net does not write the field, and a reader
		/// cannot tell 0 from absent.
		/// </summary>
		private int _id = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int id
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
