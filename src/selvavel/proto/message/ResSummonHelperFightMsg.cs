/*
 * Answers a helper summon with helperId, helperPosition, playerId and siteId as optional ints and
 * a repeated helperInfo list of HelperInfoMsg. It shares helperId and helperPosition with
 * ReqSummonHelperFightMsg under the same tags 1 and 2, but tag 3 here is the helperInfo list while
 * in the request it is siteId, so neither message can be decoded as the other.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"ResSummonHelperFightMsg")]
	public partial class ResSummonHelperFightMsg : global::ProtoBuf.IExtensible
	{
		public ResSummonHelperFightMsg() {}
		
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
		/// <summary>
		/// Fixed list instance that is never null; an empty list writes nothing, and decoded items
		/// are appended in wire order.
		/// </summary>
		private readonly List<HelperInfoMsg> _helperInfo = new List<HelperInfoMsg>();
		[global::ProtoBuf.ProtoMember(3, Name=@"helperInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<HelperInfoMsg> helperInfo
		{
			get { return _helperInfo; }
		}
		/// <summary>
		/// playerId and siteId follow the list at tags 4 and 5; 0 in either is omitted on the wire.
		/// </summary>
		private int _playerId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private int _siteId;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"siteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int siteId
		{
			get { return _siteId; }
			set { _siteId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
