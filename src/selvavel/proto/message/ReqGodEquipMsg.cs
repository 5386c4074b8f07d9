/*
 * Packs a uId and a type into protobuf-net fields 1 and 2, both optional varints omitted at 0.
 */
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"ReqGodEquipMsg")]
	public class ReqGodEquipMsg : ProtoBuf.IExtensible
	{
		public ReqGodEquipMsg() {}
		
		/// <summary>
		/// For uId 10 and type 2 the bytes are 0x08 0x0A 0x10 0x02. With type 0, only the first two
		/// bytes remain.
		/// </summary>
		private int _uId = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int uId
		{
			get { return _uId; }
			set { _uId = value; }
		}
		private int _type = default(int);
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
