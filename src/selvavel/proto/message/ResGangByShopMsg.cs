/*
 * Protobuf-net contract for a response with five optional integers at fields 1 through 5: reult,
 * type, id, num and gangType. Each is written as a varint only when it differs from 0, so an
 * instance with every value at 0 and no extension data serializes to zero bytes. Unknown fields
 * that are read in are kept in extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGangByShopMsg")]
	public class ResGangByShopMsg : IExtensible
	{
		
		private int _reult;
		private int _type;
		private int _id;
		private int _num;
		private int _gangType;
		private IExtension extensionObject;

		public ResGangByShopMsg() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// The tag byte for field 1 is 8, so a reult of 1 becomes the bytes 8, 1.
			/// </summary>
			[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reult
		{
			get { return _reult; }
			set { _reult = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// A num of -1 would take ten bytes after tag 32, since TwosComplement sign-extends
		/// negatives.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		/// <summary>
		/// Field 5 uses tag byte 40, so a gangType of 2 is written as 40 then 2.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gangType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gangType
		{
			get { return _gangType; }
			set { _gangType = value; }
		}
	}
}
