/*
 * Sends uId, position and type as three optional varint fields numbered 1 to 3. ReqWearEquip has
 * the same layout, so the same bytes decode into either type.
 */
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"ReqUnloadEquip")]
	public class ReqUnloadEquip : ProtoBuf.IExtensible
	{
		public ReqUnloadEquip() {}
		
		/// <summary>
		/// A negative uId or position is accepted here, but because the encoding is TwosComplement
		/// rather than ZigZag it takes ten bytes on the wire.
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
