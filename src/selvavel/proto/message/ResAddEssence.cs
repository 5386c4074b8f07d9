/*
 * Declares a protobuf-net message with two optional ints, num at field 1 and curNum at field 2.
 * Each is omitted when 0, and unknown fields are kept for round-tripping.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResAddEssence")]
	public class ResAddEssence : IExtensible
	{
		private int _num;
		/// <summary>
		/// Negative values are legal but cost ten bytes each as TwosComplement varints.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}

		private int _curNum;
		/// <summary>
		/// Field number 2 is independent of num.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="curNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curNum
		{
			get { return _curNum; }
			set { _curNum = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
