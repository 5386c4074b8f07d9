/*
 * Declares a protobuf-net message with a string, redeemCode, at field 1 and an optional nested
 * reqRecordNoviceProcessMsg at field 2. The nested message is written as a length-prefixed
 * sub-message only when it is non-null. Unknown fields are preserved.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="reqRedeemCodeMsg")]
	public class reqRedeemCodeMsg : IExtensible
	{
		/// <summary>
		/// Starting at string.Empty means an absent code reads as "" rather than null, and an empty
		/// code is not written.
		/// </summary>
		private string _redeemCode = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="redeemCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string redeemCode
		{
			get { return _redeemCode; }
			set { _redeemCode = value; }
		}

		/// <summary>
		/// This stays null unless it is assigned or field 2 appears in the input, so callers must
		/// null-check it before reading its members.
		/// </summary>
		private reqRecordNoviceProcessMsg _noviceProcess = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="noviceProcess", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public reqRecordNoviceProcessMsg noviceProcess
		{
			get { return _noviceProcess; }
			set { _noviceProcess = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
