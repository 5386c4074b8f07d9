/*
 * Lists item uIds in a repeated field 1 and one position in field 2, serialized by protobuf-net.
 */
using System.Collections.Generic;
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"ReqSellEquipMsg")]
	public class ReqSellEquipMsg : ProtoBuf.IExtensible
	{
		public ReqSellEquipMsg() {}
		
		/// <summary>
		/// Duplicate uIds are kept and written twice. The list is never null and deserializing
		/// appends to it, so reuse an instance only after clearing it.
		/// </summary>
		private readonly System.Collections.Generic.List<int> _uId = new System.Collections.Generic.List<int>();
		[ProtoBuf.ProtoMember(1, Name=@"uId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public List<int> uId
		{
			get { return _uId; }
		}
		private int _position = default(int);
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"position", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int position
		{
			get { return _position; }
			set { _position = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
