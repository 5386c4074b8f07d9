/*
 * Holds an int result in field 1 and a repeated list of AddItemMsg entries in field 2, serialized
 * by protobuf-net.
 */
using System.Collections.Generic;
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"ResResolveGodEquip")]
	public class ResResolveGodEquip : ProtoBuf.IExtensible
	{
		public ResResolveGodEquip() {}
		
		private int _result = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// The list is created with the object and has no setter, so callers add to it. A result of
		/// 0 with an empty list serializes to zero bytes.
		/// </summary>
		private readonly System.Collections.Generic.List<AddItemMsg> _addItems = new System.Collections.Generic.List<AddItemMsg>();
		[ProtoBuf.ProtoMember(2, Name=@"addItems", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<AddItemMsg> addItems
		{
			get { return _addItems; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
