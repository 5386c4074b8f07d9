/*
 * Declares a protobuf-net message with one optional int, battlePow, at field 1, plus storage for
 * unrecognised fields.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="UpdateBattleMsg")]
	public class UpdateBattleMsg : IExtensible
	{
		private int _battlePow;
		/// <summary>
		/// A battlePow of 0 is not serialized, so the reader sees the default 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="battlePow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int battlePow
		{
			get { return _battlePow; }
			set { _battlePow = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
