/*
 * Declares eight protobuf-net message contracts that carry only data and no logic. Each public
 * property maps to a numbered protobuf field, and protobuf-net's Serializer does all reading and
 * writing. It builds an instance through the public parameterless constructor, where the
 * initializers set every member to zero, and then assigns only the fields found on the wire. Every
 * field is optional with a default of zero, so a zero is never written and a reader cannot tell an
 * absent field from a zero. Each class also has an extension slot that keeps undeclared fields
 * across a read and a later write.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message 
{
	/// <summary>
	/// The wire form identifies fields only by their ProtoMember numbers. Renaming a property or
	/// this contract Name leaves the bytes unchanged, but renumbering a member breaks any peer
	/// still using the old number.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SynDailyDataMsg")]
	public class SynDailyDataMsg : IExtensible
	{
		public SynDailyDataMsg() {}
		
		/// <summary>
		/// This zero initializer is the value a reader keeps when tag 1 is absent.
		/// </summary>
		private int _playerId = default(int);
		/// <summary>
		/// TwosComplement writes a plain varint: 5 takes one byte after the key, 300 takes two, and
		/// any negative value is sign-extended to ten bytes. Because of DefaultValue(0),
		/// protobuf-net skips the field entirely when playerId is 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private int _buyEnergyTimes = default(int);
		/// <summary>
		/// This counter accepts any int; nothing in the class keeps it non-negative or bounded.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buyEnergyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buyEnergyTimes
		{
			get { return _buyEnergyTimes; }
			set { _buyEnergyTimes = value; }
		}
		private int _isSign = default(int);
		/// <summary>
		/// The value is stored as an int rather than a bool, so values other than 0 and 1 pass
		/// through unchanged; only 0 is left off the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isSign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isSign
		{
			get { return _isSign; }
			set { _isSign = value; }
		}
		private int _exchangeMoneyTimes = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"exchangeMoneyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int exchangeMoneyTimes
		{
			get { return _exchangeMoneyTimes; }
			set { _exchangeMoneyTimes = value; }
		}
		private int _isNextMonth = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isNextMonth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isNextMonth
		{
			get { return _isNextMonth; }
			set { _isNextMonth = value; }
		}
		private long _sysCurrentTime = default(long);
		/// <summary>
		/// This is the only 64-bit field in this message and is written as a varint of the full
		/// long. For example, 1,000,000 needs three bytes after the one-byte key for tag 6.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sysCurrentTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long sysCurrentTime
		{
			get { return _sysCurrentTime; }
			set { _sysCurrentTime = value; }
		}
		/// <summary>
		/// Starts null, and Extensible.GetExtensionObject creates it only when called with
		/// createIfMissing true, which protobuf-net does when it meets a tag this class does not
		/// declare. The stored bytes are written back on the next serialize, so fields from a peer
		/// with a wider schema are not dropped.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// The explicit implementation keeps this method off the public surface; protobuf-net calls
		/// it through the IExtensible interface.
		/// </summary>
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Has two int fields; with playerId 0 and type 0, an instance serializes to no bytes at all.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqPlayerSkillPointMsg")]
	public class ReqPlayerSkillPointMsg : IExtensible
	{
		public ReqPlayerSkillPointMsg() {}
		
		private int _playerId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private int _type = default(int);
		/// <summary>
		/// This is field 2 here, while the type member of ResPlayerSkillPointMsg is field 3. Tag
		/// numbers only need to be unique within one message, not across messages.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The tag layout differs from ReqPlayerSkillPointMsg's. A ReqPlayerSkillPointMsg with playerId
	/// 7 and type 2, read as this contract, gives skillPoint 7, cdTime 2 and type 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPlayerSkillPointMsg")]
	public class ResPlayerSkillPointMsg : IExtensible
	{
		public ResPlayerSkillPointMsg() {}
		
		private int _skillPoint = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skillPoint
		{
			get { return _skillPoint; }
			set { _skillPoint = value; }
		}
		private int _cdTime = default(int);
		/// <summary>
		/// Like the other ints, cdTime has no range check, and this class does not fix its unit.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cdTime
		{
			get { return _cdTime; }
			set { _cdTime = value; }
		}
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Has a single field. An instance with playerId 0 serializes to zero bytes, which still parses
	/// back into a ReqBuyEnergy with playerId 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBuyEnergy")]
	public class ReqBuyEnergy : IExtensible
	{
		public ReqBuyEnergy() {}
		
		private int _playerId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Has two int fields at tags 1 and 2, the same layout as ReqContExchangeGold below.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqExchangeGold")]
	public class ReqExchangeGold : IExtensible
	{
		public ReqExchangeGold() {}
		
		private int _playerId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The layout is byte-for-byte the same as ReqExchangeGold, so each parses the other's bytes
	/// without error. Only the contract type the reader picks tells the two apart.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqContExchangeGold")]
	public class ReqContExchangeGold : IExtensible
	{
		public ReqContExchangeGold() {}
		
		private int _playerId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Fields 1 and 2 match the first two fields of ResSyncAction in both number and type.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSyncEnargy")]
	public class ResSyncEnargy : IExtensible
	{
		public ResSyncEnargy() {}
		
		private int _curNum = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curNum
		{
			get { return _curNum; }
			set { _curNum = value; }
		}
		private int _startTime = default(int);
		/// <summary>
		/// This is an int, not a long like SynDailyDataMsg.sysCurrentTime, so it holds at most
		/// int.MaxValue.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int startTime
		{
			get { return _startTime; }
			set { _startTime = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Extends the ResSyncEnargy layout with fields 3 and 4. A ResSyncEnargy payload with curNum 5
	/// parses here as curNum 5, with actionCost and costReson left at 0. This message parsed as
	/// ResSyncEnargy keeps fields 3 and 4 only in its extension object.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSyncAction")]
	public class ResSyncAction : IExtensible
	{
		public ResSyncAction() {}
		
		private int _curNum = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curNum
		{
			get { return _curNum; }
			set { _curNum = value; }
		}
		private int _startTime = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int startTime
		{
			get { return _startTime; }
			set { _startTime = value; }
		}
		private int _actionCost = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"actionCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int actionCost
		{
			get { return _actionCost; }
			set { _actionCost = value; }
		}
		private int _costReson = default(int);
		/// <summary>
		/// The schema Name matches the property, costReson, but binary decoding uses only tag 4.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"costReson", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int costReson
		{
			get { return _costReson; }
			set { _costReson = value; }
		}
		private IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
