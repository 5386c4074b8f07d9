/*
 * Confirms a call with the callPlayerId and siteId ints and a repeated uIdList of 64-bit values.
 * The ints are optional and dropped when 0, and the class name keeps its lower-case first letter
 * in the contract name as well.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"reqConfirmCallArmyMsg")]
	public partial class reqConfirmCallArmyMsg : global::ProtoBuf.IExtensible
	{
		public reqConfirmCallArmyMsg() {}
		
		private int _callPlayerId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"callPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int callPlayerId
		{
			get { return _callPlayerId; }
			set { _callPlayerId = value; }
		}
		private int _siteId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"siteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int siteId
		{
			get { return _siteId; }
			set { _siteId = value; }
		}
		/// <summary>
		/// Written unpacked, one tag-3 key per long, in list order; the list reference is
		/// read-only, so callers add to it, and duplicates or an empty list pass through unchanged.
		/// </summary>
		private readonly List<long> _uIdList = new List<long>();
		[global::ProtoBuf.ProtoMember(3, Name=@"uIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<long> uIdList
		{
			get { return _uIdList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
