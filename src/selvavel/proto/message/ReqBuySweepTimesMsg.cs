/*
 * Declares a protobuf-net message with a single optional int at field number 1, plus storage for
 * unknown fields so they survive a read-and-write round trip.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqBuySweepTimesMsg")]
	public class ReqBuySweepTimesMsg : IExtensible
	{
		private int _PlayerId;
		/// <summary>
		/// Only the number 1 identifies this value in binary data. The capitalised property name
		/// and the Name string can change without affecting the encoded bytes, but changing the
		/// number breaks compatibility.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="PlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int PlayerId
		{
			get { return _PlayerId; }
			set { _PlayerId = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
