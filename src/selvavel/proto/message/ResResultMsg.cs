/*
 * Declares a protobuf-net message with a single optional int, result, at field 1, and storage for
 * unknown fields.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResResultMsg")]
	public class ResResultMsg : IExtensible
	{
		private int _result;
		/// <summary>
		/// A result of 0 is not written, so readers cannot tell a sent 0 from an omitted one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
