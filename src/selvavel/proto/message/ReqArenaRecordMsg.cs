/*
 * Requests an arena record by roundId (tag 1) and groupId (tag 2), both optional varint ints. A
 * zero id is not encoded and decodes back as 0, so on the wire 0 cannot mean anything different
 * from an id that was never set.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"ReqArenaRecordMsg")]
	public partial class ReqArenaRecordMsg : global::ProtoBuf.IExtensible
	{
		public ReqArenaRecordMsg() {}
		
		private int _roundId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roundId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roundId
		{
			get { return _roundId; }
			set { _roundId = value; }
		}
		private int _groupId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"groupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int groupId
		{
			get { return _groupId; }
			set { _groupId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
