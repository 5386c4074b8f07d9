/*
 * Returns an arena record: an instanceId, two BattleFightPlayerMsg sides (rPlayer, lPlayer) with
 * matching names and battle power values, a savePlayerId, and the ordered fightList of
 * FightBackMsg entries. fightList uses the same element type as SaveArenaRecordMsg.fightList,
 * though under tag 4 here and tag 3 there. Scalars and strings are optional and skipped at their
 * defaults, and the nested players stay null when absent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"ResArenaRecordMsg")]
	public partial class ResArenaRecordMsg : global::ProtoBuf.IExtensible
	{
		public ResArenaRecordMsg() {}
		
		private int _instanceId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"instanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int instanceId
		{
			get { return _instanceId; }
			set { _instanceId = value; }
		}
		/// <summary>
		/// Left null until a sender sets it or the decoder reads tag 2; code that reads rPlayer or
		/// lPlayer must allow for null.
		/// </summary>
		private BattleFightPlayerMsg _rPlayer = default(BattleFightPlayerMsg);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(BattleFightPlayerMsg))]
		public BattleFightPlayerMsg rPlayer
		{
			get { return _rPlayer; }
			set { _rPlayer = value; }
		}
		private BattleFightPlayerMsg _lPlayer = default(BattleFightPlayerMsg);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(BattleFightPlayerMsg))]
		public BattleFightPlayerMsg lPlayer
		{
			get { return _lPlayer; }
			set { _lPlayer = value; }
		}
		/// <summary>
		/// Entries are decoded in the order they appear on the wire, and since the list has no
		/// setter, it must be filled through Add rather than assigned.
		/// </summary>
		private readonly List<FightBackMsg> _fightList = new List<FightBackMsg>();
		[global::ProtoBuf.ProtoMember(4, Name=@"fightList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<FightBackMsg> fightList
		{
			get { return _fightList; }
		}
		private int _savePlayerId;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"savePlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int savePlayerId
		{
			get { return _savePlayerId; }
			set { _savePlayerId = value; }
		}
		/// <summary>
		/// Both names start as an empty string, which matches the declared default, so an empty
		/// name is not written and an absent one reads back as empty rather than null.
		/// </summary>
		private string _rName = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string rName
		{
			get { return _rName; }
			set { _rName = value; }
		}
		private string _lName = "";
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"lName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string lName
		{
			get { return _lName; }
			set { _lName = value; }
		}
		/// <summary>
		/// Tag numbering jumps from 7 to 9 here; a tag-8 field sent by another peer is not bound to
		/// any property and ends up in the extension object instead.
		/// </summary>
		private int _rBattlePow;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"rBattlePow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rBattlePow
		{
			get { return _rBattlePow; }
			set { _rBattlePow = value; }
		}
		private int _lBattlePow;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"lBattlePow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lBattlePow
		{
			get { return _lBattlePow; }
			set { _lBattlePow = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
