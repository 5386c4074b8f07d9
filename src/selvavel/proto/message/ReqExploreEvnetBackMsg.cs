/*
 * Holds only a playerId, protobuf-net field 1 with tag byte 0x08.
 */
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"ReqExploreEvnetBackMsg")]
	public class ReqExploreEvnetBackMsg : ProtoBuf.IExtensible
	{
		public ReqExploreEvnetBackMsg() {}
		
		/// <summary>
		/// With playerId 0 the encoded message is empty; playerId 1 encodes as the two bytes 0x08
		/// 0x01.
		/// </summary>
		private int _playerId = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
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
