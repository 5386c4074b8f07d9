/*
 * Carries the two player ids of a finished fight, winPlayerId under tag 1 and failPlayerId under
 * tag 2, as optional varint ints. A value of 0 matches the declared default and is not written, so
 * a receiver sees 0 both for an explicit 0 and for a missing id.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"FightResultMsg")]
	public partial class FightResultMsg : global::ProtoBuf.IExtensible
	{
		public FightResultMsg() {}
		
		private int _winPlayerId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"winPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int winPlayerId
		{
			get { return _winPlayerId; }
			set { _winPlayerId = value; }
		}
		private int _failPlayerId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"failPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int failPlayerId
		{
			get { return _failPlayerId; }
			set { _failPlayerId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
