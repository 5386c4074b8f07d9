/*
 * Holds a repeated list of EquipMsg records as protobuf-net field 1, one length-delimited entry
 * per record.
 */
using System.Collections.Generic;
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"ResPlayerEquipListMsg")]
	public class ResPlayerEquipListMsg : ProtoBuf.IExtensible
	{
		public ResPlayerEquipListMsg() {}
		
		/// <summary>
		/// An empty list encodes to an empty message, and decoding that message yields an empty,
		/// non-null list.
		/// </summary>
		private readonly System.Collections.Generic.List<EquipMsg> _info = new System.Collections.Generic.List<EquipMsg>();
		[ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<EquipMsg> info
		{
			get { return _info; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
