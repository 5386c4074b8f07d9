/*
 * Requests a helper summon with helperId, helperPosition and siteId as optional ints plus a
 * repeated list of SummonHelperPosMsg positions. The list is the only member without a setter:
 * callers fill the existing list, and protobuf-net appends decoded items to it in wire order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"ReqSummonHelperFightMsg")]
	public partial class ReqSummonHelperFightMsg : global::ProtoBuf.IExtensible
	{
		public ReqSummonHelperFightMsg() {}
		
		private int _helperId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"helperId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int helperId
		{
			get { return _helperId; }
			set { _helperId = value; }
		}
		private int _helperPosition;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"helperPosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int helperPosition
		{
			get { return _helperPosition; }
			set { _helperPosition = value; }
		}
		private int _siteId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"siteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int siteId
		{
			get { return _siteId; }
			set { _siteId = value; }
		}
		/// <summary>
		/// Created once and never replaced, so it is never null; an empty list writes nothing for
		/// tag 4, and decoding into an instance that already holds items adds to them rather than
		/// clearing them first.
		/// </summary>
		private readonly List<SummonHelperPosMsg> _posList = new List<SummonHelperPosMsg>();
		[global::ProtoBuf.ProtoMember(4, Name=@"posList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SummonHelperPosMsg> posList
		{
			get { return _posList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
