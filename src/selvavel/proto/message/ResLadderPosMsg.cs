/*
 * Gives one element of ResLadderArmyPosMsg.posList: an int uId with X and Y values under tags 1 to
 * 3, each an optional varint omitted when 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"ResLadderPosMsg")]
	public partial class ResLadderPosMsg : global::ProtoBuf.IExtensible
	{
		public ResLadderPosMsg() {}
		
		private int _uId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uId
		{
			get { return _uId; }
			set { _uId = value; }
		}
		/// <summary>
		/// Unlike HelperInfoMsg, whose wire names are lower-case x and y, these fields are named X
		/// and Y; the names matter only to schema or text tooling, while binary decoding binds by
		/// tag number.
		/// </summary>
		private int _X;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"X", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int X
		{
			get { return _X; }
			set { _X = value; }
		}
		private int _Y;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Y
		{
			get { return _Y; }
			set { _Y = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
