/*
 * Describes one entry of a fight sequence as a protobuf-net contract: an int type, eight nested
 * message payloads (two moves, attack, helper summon, settle, skill, replication, wall, buff
 * death) and the ints winnerId and time. ResArenaRecordMsg and SaveArenaRecordMsg carry ordered
 * lists of these entries. Every member is optional, so the serializer writes an int only when it
 * is non-zero and a nested message only when it is non-null; a reader gets 0 or null back for
 * anything the sender left out. Nothing in the class ties the type value to which payloads are
 * set, so consumers have to null-check each nested field.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"FightBackMsg")]
	public partial class FightBackMsg : global::ProtoBuf.IExtensible
	{
		public FightBackMsg() {}
		
		/// <summary>
		/// Encoded as a two's-complement varint under tag 1: 0 is omitted entirely, and a negative
		/// value costs ten bytes on the wire.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// move (tag 2) and moveBack (tag 4) share the MoveMsg type but are separate fields;
		/// swapping their tag numbers would silently exchange them when talking to a peer that
		/// keeps the other numbering.
		/// </summary>
		private MoveMsg _move = default(MoveMsg);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"move", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(MoveMsg))]
		public MoveMsg move
		{
			get { return _move; }
			set { _move = value; }
		}
		private ResLadderAttackMsg _attack = default(ResLadderAttackMsg);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ResLadderAttackMsg))]
		public ResLadderAttackMsg attack
		{
			get { return _attack; }
			set { _attack = value; }
		}
		private MoveMsg _moveBack = default(MoveMsg);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"moveBack", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(MoveMsg))]
		public MoveMsg moveBack
		{
			get { return _moveBack; }
			set { _moveBack = value; }
		}
		/// <summary>
		/// Nests a whole ResSummonHelperFightMsg, including its helperInfo list, inside this entry
		/// as a length-delimited field.
		/// </summary>
		private ResSummonHelperFightMsg _summonFight = default(ResSummonHelperFightMsg);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"summonFight", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ResSummonHelperFightMsg))]
		public ResSummonHelperFightMsg summonFight
		{
			get { return _summonFight; }
			set { _summonFight = value; }
		}
		private ResLadderSettleMsg _settle = default(ResLadderSettleMsg);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"settle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ResLadderSettleMsg))]
		public ResLadderSettleMsg settle
		{
			get { return _settle; }
			set { _settle = value; }
		}
		private ResOtcSkillAttackMsg _skill = default(ResOtcSkillAttackMsg);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ResOtcSkillAttackMsg))]
		public ResOtcSkillAttackMsg skill
		{
			get { return _skill; }
			set { _skill = value; }
		}
		private resCallReplicationMsg _replication = default(resCallReplicationMsg);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"replication", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(resCallReplicationMsg))]
		public resCallReplicationMsg replication
		{
			get { return _replication; }
			set { _replication = value; }
		}
		private ResOtcWallMsg _otcWall = default(ResOtcWallMsg);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"otcWall", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ResOtcWallMsg))]
		public ResOtcWallMsg otcWall
		{
			get { return _otcWall; }
			set { _otcWall = value; }
		}
		/// <summary>
		/// winnerId and time default to 0 and are then not written, so a decoded entry cannot tell
		/// an explicit 0 from an absent value.
		/// </summary>
		private int _winnerId;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"winnerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int winnerId
		{
			get { return _winnerId; }
			set { _winnerId = value; }
		}
		private int _time;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private ResBuffDeathMsg _buffDeath = default(ResBuffDeathMsg);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"buffDeath", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ResBuffDeathMsg))]
		public ResBuffDeathMsg buffDeath
		{
			get { return _buffDeath; }
			set { _buffDeath = value; }
		}
		/// <summary>
		/// Keeps any fields whose tags this class does not declare, so data read from a peer with
		/// more fields survives when the object is serialized again; protobuf-net creates it only
		/// when it asks with createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
