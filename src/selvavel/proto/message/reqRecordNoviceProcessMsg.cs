/*
 * Declares a protobuf-net message of three optional ints: pathIndex at field 1, stepIndex at field
 * 2 and type at field 3. The reqRedeemCodeMsg contract embeds this class as its nested field 2, so
 * it is read both as a standalone message and as a sub-message. Zero values are omitted, and
 * unknown fields are retained.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="reqRecordNoviceProcessMsg")]
	public class reqRecordNoviceProcessMsg : IExtensible
	{
		private int _pathIndex;
		/// <summary>
		/// A pathIndex of 0 is omitted, so the first index and an absent value both read back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="pathIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pathIndex
		{
			get { return _pathIndex; }
			set { _pathIndex = value; }
		}

		private int _stepIndex;
		/// <summary>
		/// Field 2 is independent of field 1; each defaults to 0 when missing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="stepIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int stepIndex
		{
			get { return _stepIndex; }
			set { _stepIndex = value; }
		}

		private int _type;
		/// <summary>
		/// Adding a member later needs a new number, 4 or above, to stay compatible with existing
		/// data.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
