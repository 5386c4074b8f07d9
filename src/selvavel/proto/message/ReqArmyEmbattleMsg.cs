/*
 * Builds a request that pairs a playerId with a repeated list of EmbattleArmyMsg entries and an
 * optional nested reqRecordNoviceProcessMsg. protobuf-net writes them as fields 1, 2 and 3, in
 * field-number order.
 */
using System.Collections.Generic;
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"ReqArmyEmbattleMsg")]
	public class ReqArmyEmbattleMsg : ProtoBuf.IExtensible
	{
		public ReqArmyEmbattleMsg() {}
		
		private int _playerId = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		/// <summary>
		/// Each list element is written as its own length-delimited field 2, so an empty list adds
		/// nothing to the output and the order on the wire follows the list order.
		/// </summary>
		private readonly System.Collections.Generic.List<EmbattleArmyMsg> _armylist = new System.Collections.Generic.List<EmbattleArmyMsg>();
		[ProtoBuf.ProtoMember(2, Name=@"armylist", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<EmbattleArmyMsg> armylist
		{
			get { return _armylist; }
		}
	
		/// <summary>
		/// Null by default, and protobuf-net writes no field 3 while it stays null.
		/// </summary>
		private reqRecordNoviceProcessMsg _noviceProcess = null;
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"noviceProcess", DataFormat = ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public reqRecordNoviceProcessMsg noviceProcess
		{
			get { return _noviceProcess; }
			set { _noviceProcess = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
