/*
 * Holds three integers, id, site and inLine, as a protobuf-net contract with field numbers 1 to 3.
 * Each is optional and written as a plain varint.
 */
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"EmbattleHeroMsg")]
	public class EmbattleHeroMsg : ProtoBuf.IExtensible
	{
		public EmbattleHeroMsg() {}
		
		/// <summary>
		/// TwosComplement writes a plain varint: 300 takes two bytes after the 0x08 tag, while any
		/// negative value such as -1 is sign-extended and takes ten.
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
		/// <summary>
		/// Field 3 is tagged 0x18 (3 &lt;&lt; 3 | 0). Like the other fields, it is skipped when 0.
		/// </summary>
		private int _inLine = default(int);
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"inLine", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int inLine
		{
			get { return _inLine; }
			set { _inLine = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
