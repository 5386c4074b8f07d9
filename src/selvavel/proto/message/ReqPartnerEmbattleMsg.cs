/*
 * Sends a playerId with a repeated list of EmbattlePartnerMsg entries as protobuf-net fields 1 and
 * 2. Unlike ReqArmyEmbattleMsg and ReqEmbattleOtcSkillMsg, it has no noviceProcess field.
 */
using System.Collections.Generic;
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"ReqPartnerEmbattleMsg")]
	public class ReqPartnerEmbattleMsg : ProtoBuf.IExtensible
	{
		public ReqPartnerEmbattleMsg() {}
		
		private int _playerId = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		/// <summary>
		/// Each EmbattlePartnerMsg is nested as a length-delimited field 2 whose length prefix
		/// counts its inner bytes. For example, the prefix is 4 for id 1 and site 1.
		/// </summary>
		private readonly System.Collections.Generic.List<EmbattlePartnerMsg> _partnerlist = new System.Collections.Generic.List<EmbattlePartnerMsg>();
		[ProtoBuf.ProtoMember(2, Name=@"partnerlist", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<EmbattlePartnerMsg> partnerlist
		{
			get { return _partnerlist; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
