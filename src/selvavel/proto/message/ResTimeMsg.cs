/*
 * Declares a protobuf-net message with two optional ints, time at field 1 and type at field 2.
 * Each is omitted when 0, and unknown fields are kept for round-tripping.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResTimeMsg")]
	public class ResTimeMsg : IExtensible
	{
		private int _time;
		/// <summary>
		/// time is a 32-bit int, so it cannot hold values above int.MaxValue.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}

		private int _type;
		/// <summary>
		/// Field numbers, not names, identify this member on the wire.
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
