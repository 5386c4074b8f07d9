/*
 * Reports an attack error with a 64-bit atcId, a list of 64-bit defId values, and atcType and
 * errorType codes. All scalars are optional two's-complement varints that are skipped when 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"ResLadderAttackErrorMsg")]
	public partial class ResLadderAttackErrorMsg : global::ProtoBuf.IExtensible
	{
		public ResLadderAttackErrorMsg() {}
		
		private long _atcId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"atcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long atcId
		{
			get { return _atcId; }
			set { _atcId = value; }
		}
		/// <summary>
		/// defId is repeated and not packed: each long is written with its own tag-2 key, in list
		/// order, and duplicates are kept as they are.
		/// </summary>
		private readonly List<long> _defId = new List<long>();
		[global::ProtoBuf.ProtoMember(2, Name=@"defId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<long> defId
		{
			get { return _defId; }
		}
		private int _atcType;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"atcType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int atcType
		{
			get { return _atcType; }
			set { _atcType = value; }
		}
		/// <summary>
		/// An errorType of 0 is never written, so a receiver reading 0 cannot distinguish it from a
		/// message with no error code set.
		/// </summary>
		private int _errorType;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"errorType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int errorType
		{
			get { return _errorType; }
			set { _errorType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
