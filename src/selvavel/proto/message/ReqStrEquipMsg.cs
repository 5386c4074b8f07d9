/*
 * Carries one uId, a repeated costUIds list and a type as protobuf-net fields 1 to 3.
 */
using System.Collections.Generic;
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"ReqStrEquipMsg")]
	public class ReqStrEquipMsg : ProtoBuf.IExtensible
	{
		public ReqStrEquipMsg() {}
		
		private int _uId = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int uId
		{
			get { return _uId; }
			set { _uId = value; }
		}
		/// <summary>
		/// costUIds is an unpacked repeated int. costUIds [3, 4] plus uId 9 encode as 0x08 0x09
		/// 0x10 0x03 0x10 0x04, and with an empty list the field is absent.
		/// </summary>
		private readonly System.Collections.Generic.List<int> _costUIds = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(2, Name=@"costUIds", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public List<int> costUIds
		{
			get { return _costUIds; }
		}
		/// <summary>
		/// A type of 0 is not written, so it cannot be told apart from an unset type.
		/// </summary>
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
