/*
 * Declares a protobuf-net message with two optional ints, playerId at field 1 and type at field 2.
 * It also keeps unknown fields so they can be written back.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqTimeMsg")]
	public class ReqTimeMsg : IExtensible
	{
		private int _playerId;
		/// <summary>
		/// An unset value and 0 look the same on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}

		private int _type;
		/// <summary>
		/// If both members are 0 and there are no stored extension fields, nothing is written and
		/// the serialized message is zero bytes long. It still deserializes to an instance with
		/// both values 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
