/*
 * Wraps a single repeated field, posList of ResLadderPosMsg, under tag 1. The list is created with
 * the object and has no setter, so senders add to it; an empty list encodes to an empty message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"ResLadderArmyPosMsg")]
	public partial class ResLadderArmyPosMsg : global::ProtoBuf.IExtensible
	{
		public ResLadderArmyPosMsg() {}
		
		private readonly List<ResLadderPosMsg> _posList = new List<ResLadderPosMsg>();
		[global::ProtoBuf.ProtoMember(1, Name=@"posList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ResLadderPosMsg> posList
		{
			get { return _posList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
