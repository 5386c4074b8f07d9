/*
 * Holds a uId, a strLv, a repeated int result list, a power and an exp as protobuf-net fields 1 to
 * 5. Every scalar is omitted when 0, and the list adds one tagged varint per element.
 */
using System.Collections.Generic;
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"ResStrEquipMsg")]
	public class ResStrEquipMsg : ProtoBuf.IExtensible
	{
		public ResStrEquipMsg() {}
		
		private int _uId = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int uId
		{
			get { return _uId; }
			set { _uId = value; }
		}
		private int _strLv = default(int);
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"strLv", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int strLv
		{
			get { return _strLv; }
			set { _strLv = value; }
		}
		/// <summary>
		/// result here is a repeated int, unlike the single int result of ErrorCodeMsg. For result
		/// [1, 0] the bytes are 0x18 0x01 0x18 0x00, because list elements, zeros included, are
		/// written each time.
		/// </summary>
		private readonly System.Collections.Generic.List<int> _result = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(3, Name=@"result", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public List<int> result
		{
			get { return _result; }
		}
		private int _power = default(int);
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"power", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}
		private int _exp = default(int);
		[ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
	/// <summary>
	/// Unknown fields read from the wire are stored here, with the store created on first need, so
	/// they survive a decode and re-encode.
	/// </summary>
	private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
