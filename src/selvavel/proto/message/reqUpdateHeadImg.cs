/*
 * Declares a protobuf-net message with an int, vipLevel, at field 1 and a string, headImg, at
 * field 2. Both are optional and skipped at their defaults of 0 and "". Unknown fields are kept.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="reqUpdateHeadImg")]
	public class reqUpdateHeadImg : IExtensible
	{
		private int _vipLevel;
		/// <summary>
		/// A vipLevel of 0 is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vipLevel
		{
			get { return _vipLevel; }
			set { _vipLevel = value; }
		}

		private string _headImg = string.Empty;
		/// <summary>
		/// Starting at string.Empty keeps the getter from returning null after construction or
		/// after reading a message that lacks field 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="headImg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string headImg
		{
			get { return _headImg; }
			set { _headImg = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
