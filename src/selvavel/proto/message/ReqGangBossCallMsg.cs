/*
 * Protobuf-net contract for a request carrying a single integer, playerId, as field 1, with an
 * extension object that keeps fields this class does not declare.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGangBossCallMsg")]
	public class ReqGangBossCallMsg : IExtensible
	{
		
		private int _playerId;
		private IExtension extensionObject;

		public ReqGangBossCallMsg() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// A playerId of 0 matches the default and is skipped, so on the wire it cannot be told
			/// apart from an unset one.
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
