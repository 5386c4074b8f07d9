/*
 * Mirrors ReqArmyEmbattleMsg in shape: a playerId, a repeated list of EmbattleOtcSkillMsg entries
 * and an optional reqRecordNoviceProcessMsg, as protobuf-net fields 1 to 3.
 */
using System.Collections.Generic;
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"ReqEmbattleOtcSkillMsg")]
	public class ReqEmbattleOtcSkillMsg : ProtoBuf.IExtensible
	{
		public ReqEmbattleOtcSkillMsg() {}
		
		private int _playerId = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		/// <summary>
		/// The getter-only list is filled by appending during deserialization. A sender adds
		/// entries with otcSkillList.Add, and two entries with the same id are both written,
		/// because nothing here removes duplicates.
		/// </summary>
		private readonly System.Collections.Generic.List<EmbattleOtcSkillMsg> _otcSkillList = new System.Collections.Generic.List<EmbattleOtcSkillMsg>();
		[ProtoBuf.ProtoMember(2, Name=@"otcSkillList", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<EmbattleOtcSkillMsg> otcSkillList
		{
			get { return _otcSkillList; }
		}
	
		/// <summary>
		/// While this stays null, field 3 is not written.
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
