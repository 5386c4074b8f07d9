/*
 * Represents one equipment record as carried in the info list of ResPlayerEquipListMsg: seven
 * optional integers numbered 1 to 7 and a repeated nested EquipStoneMsg list as field 8.
 * protobuf-net builds the object through the public parameterless constructor and then assigns
 * each field it finds on the wire through the property setters. equipStones has no setter, so
 * decoded items are added to the list the constructor created. Unknown field numbers are kept in
 * the extension object, so they are written back out.
 */
using System.Collections.Generic;
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"EquipMsg")]
	public class EquipMsg : ProtoBuf.IExtensible
	{
		public EquipMsg() {}
		
		/// <summary>
		/// Every int field here is omitted when 0. A record with only id set, for an id under 128,
		/// costs two bytes: the 0x08 tag and one value byte.
		/// </summary>
		private int _id = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _uId = default(int);
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int uId
		{
			get { return _uId; }
			set { _uId = value; }
		}
		private int _strengthenLv = default(int);
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"strengthenLv", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int strengthenLv
		{
			get { return _strengthenLv; }
			set { _strengthenLv = value; }
		}
		private int _type = default(int);
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _position = default(int);
		[ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"position", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int position
		{
			get { return _position; }
			set { _position = value; }
		}
		private int _combatPower = default(int);
		[ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"combatPower", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int combatPower
		{
			get { return _combatPower; }
			set { _combatPower = value; }
		}
		private int _exp = default(int);
		[ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"exp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		/// <summary>
		/// The list is readonly and never null. On deserialize, protobuf-net appends each
		/// length-delimited element (tag 0x42) to it, so merging into an existing instance adds to
		/// its stones rather than replacing them.
		/// </summary>
		private readonly System.Collections.Generic.List<EquipStoneMsg> _equipStones = new System.Collections.Generic.List<EquipStoneMsg>();
		[ProtoBuf.ProtoMember(8, Name=@"equipStones", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<EquipStoneMsg> equipStones
		{
			get { return _equipStones; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
