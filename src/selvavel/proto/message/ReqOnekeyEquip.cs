/*
 * Carries a repeated uId list together with a position, an optional nested
 * reqRecordNoviceProcessMsg, a type and a gid, as protobuf-net fields 1 to 5. The scalars are
 * omitted at 0 and the nested message while null.
 */
using System.Collections.Generic;
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"ReqOnekeyEquip")]
	public class ReqOnekeyEquip : ProtoBuf.IExtensible
	{
		public ReqOnekeyEquip() {}
		
		/// <summary>
		/// Repeated ints here are not packed, so each value gets its own tag: uId [5, 7] encodes as
		/// 0x08 0x05 0x08 0x07, and an empty list writes nothing.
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
		/// <summary>
		/// Only the field numbers decide the wire format, not the member order. noviceProcess sits
		/// at 3, between position and type, and protobuf-net writes fields in field-number order.
		/// </summary>
		private reqRecordNoviceProcessMsg _noviceProcess = null;
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"noviceProcess", DataFormat = ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public reqRecordNoviceProcessMsg noviceProcess
		{
			get { return _noviceProcess; }
			set { _noviceProcess = value; }
		}
		private int _type = default(int);
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _gid = default(int);
		[ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int gid
		{
			get { return _gid; }
			set { _gid = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
