/*
 * Gives one armyX and armyY pair for ReqSummonHelperFightMsg.posList, both optional varint ints
 * under tags 1 and 2. A pair at 0,0 serializes to an empty entry, which still counts as one
 * element of the list because the entry itself is written.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"SummonHelperPosMsg")]
	public partial class SummonHelperPosMsg : global::ProtoBuf.IExtensible
	{
		public SummonHelperPosMsg() {}
		
		private int _armyX;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"armyX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int armyX
		{
			get { return _armyX; }
			set { _armyX = value; }
		}
		private int _armyY;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"armyY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int armyY
		{
			get { return _armyY; }
			set { _armyY = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
