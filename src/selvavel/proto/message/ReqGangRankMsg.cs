/*
 * Protobuf-net contract for a request consisting of one integer, playerId, at field 1. Unknown
 * fields that are read in are kept and written back out.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGangRankMsg")]
	public class ReqGangRankMsg : IExtensible
	{
		
		private int _playerId;
		private IExtension extensionObject;

		public ReqGangRankMsg() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// The private field starts at 0, which matches the default, so a fresh instance
			/// serializes to nothing.
			/// </summary>
			[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
	}
}
