/*
 * Carries upId, downId and playerId as three optional varint fields numbered 1 to 3 for
 * protobuf-net.
 */
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"ReqEmbattleCaptainMsg")]
	public class ReqEmbattleCaptainMsg : ProtoBuf.IExtensible
	{
		public ReqEmbattleCaptainMsg() {}
		
		/// <summary>
		/// upId and downId are separate fields, so a sender may set one and leave the other 0. That
		/// zero is not sent, and the receiver reads it as 0 as well.
		/// </summary>
		private int _upId = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"upId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int upId
		{
			get { return _upId; }
			set { _upId = value; }
		}
		private int _downId = default(int);
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"downId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int downId
		{
			get { return _downId; }
			set { _downId = value; }
		}
		/// <summary>
		/// playerId is field 3 here but field 1 in ReqArmyEmbattleMsg, so field numbers are per
		/// message and not shared.
		/// </summary>
		private int _playerId = default(int);
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
