/*
 * Declares a protobuf-net message with an int, result, at field 1 and a repeated list of
 * RouletteItemMsg at field 2. Unknown fields are kept for re-serialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="resRedeemCodeMsg")]
	public class resRedeemCodeMsg : IExtensible
	{
		private int _result;
		/// <summary>
		/// A result of 0 is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}

		private readonly List<RouletteItemMsg> _itemList = new List<RouletteItemMsg>();
		/// <summary>
		/// Each list element is written as its own field-2 entry, and an empty list writes nothing.
		/// Because there is no setter, deserialization appends to this existing list, and callers
		/// fill it with Add rather than replacing it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<RouletteItemMsg> itemList
		{
			get { return _itemList; }
		}

		private ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
