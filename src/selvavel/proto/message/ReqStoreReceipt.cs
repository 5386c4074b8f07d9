/*
 * Declares a protobuf-net message pairing a string, receipt, at field 1 with an int, channel, at
 * field 2. Both are optional and left off the wire when they hold their defaults. Unknown fields
 * are retained for a later write.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqStoreReceipt")]
	public class ReqStoreReceipt : IExtensible
	{
		/// <summary>
		/// Starting at string.Empty means a receipt that was never set or was absent from the input
		/// reads as "" rather than null, and an empty string is not written because it matches
		/// DefaultValue.
		/// </summary>
		private string _receipt = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="receipt", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string receipt
		{
			get { return _receipt; }
			set { _receipt = value; }
		}

		private int _channel;
		/// <summary>
		/// Zero is the default, so channel 0 cannot be told apart from an omitted channel.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int channel
		{
			get { return _channel; }
			set { _channel = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
