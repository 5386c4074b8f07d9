/*
 * Carries uId, position and type as protobuf-net fields 1 to 3, each skipped when 0. Unknown
 * incoming fields are held in the extension object and written back on re-serialization.
 */
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"ReqWearEquip")]
	public class ReqWearEquip : ProtoBuf.IExtensible
	{
		public ReqWearEquip() {}
		
		/// <summary>
		/// A reader that sees the same scalar field number twice keeps the last value, so a
		/// duplicated uId on the wire leaves only the second one.
		/// </summary>
		private int _uId = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int uId
		{
			get { return _uId; }
			set { _uId = value; }
		}
		private int _position = default(int);
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"position", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int position
		{
			get { return _position; }
			set { _position = value; }
		}
		private int _type = default(int);
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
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
