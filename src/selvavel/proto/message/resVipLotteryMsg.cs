/*
 * Declares a protobuf-net message with a string, itemStr, at field 1 and two ints, itemId and
 * itemNum, at fields 2 and 3. Each is optional and omitted at its default of "" or 0. Unknown
 * fields are retained.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="resVipLotteryMsg")]
	public class resVipLotteryMsg : IExtensible
	{
		private string _itemStr = string.Empty;
		/// <summary>
		/// Starting at string.Empty means itemStr never reads as null after construction or after
		/// reading input that lacks field 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="itemStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string itemStr
		{
			get { return _itemStr; }
			set { _itemStr = value; }
		}

		private int _itemId;
		/// <summary>
		/// An itemId of 0 is not serialized, so 0 and absent are indistinguishable.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}

		private int _itemNum;
		/// <summary>
		/// itemNum is independent of itemId on the wire; either may appear alone.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemNum
		{
			get { return _itemNum; }
			set { _itemNum = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
