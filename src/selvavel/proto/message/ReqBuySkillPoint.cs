/*
 * Declares a protobuf-net message holding one optional int, playerId, at field number 1. It also
 * keeps any unknown fields read from the wire so they are written back out unchanged.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqBuySkillPoint")]
	public class ReqBuySkillPoint : IExtensible
	{
		private int _playerId;
		/// <summary>
		/// An unset value and an explicit 0 serialize the same way: protobuf-net skips a
		/// non-required member whose value equals its DefaultValue, so the reader sees 0 in both
		/// cases.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Hands protobuf-net lazily created storage for unrecognised fields; nothing is allocated
		/// unless createIfMissing is true.
		/// </summary>
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
