/*
 * Declares a protobuf-net message of three optional ints: playerId at field 1, sweepTimes at field
 * 2 and sweepCd at field 3. Any of them equal to 0 is skipped on output, so a reader gets 0 for
 * each one that is missing. Unknown field numbers are kept and written back.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResBuySweepTimesMsg")]
	public class ResBuySweepTimesMsg : IExtensible
	{
		private int _playerId;
		/// <summary>
		/// Field numbers here match the single-int contract with field 1 only by number. Reading
		/// that message into this class yields playerId and leaves the other two at 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}

		private int _sweepTimes;
		/// <summary>
		/// Varint encoding: a sweepTimes of 5 costs two bytes in total, one tag byte and one value
		/// byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="sweepTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sweepTimes
		{
			get { return _sweepTimes; }
			set { _sweepTimes = value; }
		}

		private int _sweepCd;
		/// <summary>
		/// Field 3 is optional like the others and defaults to 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="sweepCd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sweepCd
		{
			get { return _sweepCd; }
			set { _sweepCd = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
