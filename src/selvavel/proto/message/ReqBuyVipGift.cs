/*
 * Declares a protobuf-net message carrying two optional ints: playerId at field 1 and giftId at
 * field 2. Either one is left off the wire when it is 0, and unknown fields are kept for
 * re-serialization.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqBuyVipGift")]
	public class ReqBuyVipGift : IExtensible
	{
		private int _playerId;
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative int takes ten bytes on the wire
		/// while small positive values take one or two.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}

		private int _giftId;
		/// <summary>
		/// Field number 2 must stay distinct from 1. A reader that finds no field 2 leaves giftId
		/// at 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="giftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int giftId
		{
			get { return _giftId; }
			set { _giftId = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
