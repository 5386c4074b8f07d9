/*
 * Carries settlement values: addIntegral and addReputation amounts, type and instanceType codes,
 * an awardId and the winPlayerId, all optional varint ints under tags 1 to 6. It also appears
 * nested as the settle field of FightBackMsg, where it is null if not sent.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"ResLadderSettleMsg")]
	public partial class ResLadderSettleMsg : global::ProtoBuf.IExtensible
	{
		public ResLadderSettleMsg() {}
		
		/// <summary>
		/// The add amounts are signed ints; a negative amount is legal on the wire but takes ten
		/// bytes as a two's-complement varint, and 0 is dropped.
		/// </summary>
		private int _addIntegral;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"addIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int addIntegral
		{
			get { return _addIntegral; }
			set { _addIntegral = value; }
		}
		private int _addReputation;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"addReputation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int addReputation
		{
			get { return _addReputation; }
			set { _addReputation = value; }
		}
		/// <summary>
		/// type shares its name with FightBackMsg.type but sits under tag 3 here; the two are
		/// separate fields in separate messages.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _instanceType;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"instanceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int instanceType
		{
			get { return _instanceType; }
			set { _instanceType = value; }
		}
		private int _awardId;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int awardId
		{
			get { return _awardId; }
			set { _awardId = value; }
		}
		/// <summary>
		/// Same field name as FightResultMsg.winPlayerId but under tag 6 rather than tag 1, so the
		/// two messages are not interchangeable on the wire.
		/// </summary>
		private int _winPlayerId;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"winPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int winPlayerId
		{
			get { return _winPlayerId; }
			set { _winPlayerId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
