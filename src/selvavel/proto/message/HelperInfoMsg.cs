/*
 * Describes one element of ResSummonHelperFightMsg.helperInfo: a 64-bit helperUId, an x and y
 * pair, and a systemId, all optional varint fields under tags 1 to 4. Zero values are not written
 * and read back as 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"HelperInfoMsg")]
	public partial class HelperInfoMsg : global::ProtoBuf.IExtensible
	{
		public HelperInfoMsg() {}
		
		/// <summary>
		/// helperUId is a long while the other fields are int, so its tag-1 varint can carry ids
		/// beyond the int range; narrowing it to int would truncate such values.
		/// </summary>
		private long _helperUId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"helperUId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long helperUId
		{
			get { return _helperUId; }
			set { _helperUId = value; }
		}
		/// <summary>
		/// x and y are independent optional ints; a value of 0 on either one is simply left off the
		/// wire.
		/// </summary>
		private int _x;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}
		private int _y;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int y
		{
			get { return _y; }
			set { _y = value; }
		}
		private int _systemId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"systemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int systemId
		{
			get { return _systemId; }
			set { _systemId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
