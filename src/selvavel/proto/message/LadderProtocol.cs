/*
 * Declares the protobuf-net message classes for a ladder challenge exchange and for a
 * login-creation request, each class mapping onto a protobuf message by field number. The classes
 * hold data only and nest into one another: resLadderInfoMsg holds a list of ChallengeTargetMsg,
 * resBattleDataMsg holds two LadderFightMsg values, and resEnemyInfosMsg and resChallengeLogMsg
 * hold lists of EnemyInfoMsg and ChallengeLogMsg. Every class keeps an IExtension slot, so fields
 * the reader does not know are kept and written back out when the object is serialized again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selvavel.proto.message
{
	/// <summary>
	/// Top-level message with scalar fields and several repeated fields; a sender fills the lists
	/// through their getters because none of the list properties has a setter.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = "resLadderInfoMsg")]
	public class resLadderInfoMsg : IExtensible
	{	
		/// <summary>
		/// Starts as string.Empty rather than null, so a reader that gets no field 1 on the wire
		/// still sees an empty string and can use it without a null check.
		/// </summary>
		private string _settleTime = string.Empty;
		/// <summary>
		/// protobuf-net skips a member whose value equals its DefaultValue, so an empty settleTime
		/// adds no bytes, and the receiver restores it to string.Empty from the field initializer.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(1, IsRequired = false, Name="settleTime", DataFormat = DataFormat.Default)]
		public string settleTime
		{
			get { return _settleTime; }
			set { _settleTime = value; }
		}
		private int _challengePoint = default(int);
		/// <summary>
		/// With DefaultValue 0, a zero challengePoint is not written at all; on the wire, 0 and a
		/// missing field look the same.
		/// </summary>
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name="challengePoint", DataFormat = DataFormat.TwosComplement)]
		public int challengePoint
		{
			get { return _challengePoint; }
			set { _challengePoint = value; }
		}
		private int _challengePointMax = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name="challengePointMax", DataFormat = DataFormat.TwosComplement)]
		public int challengePointMax
		{
			get { return _challengePointMax; }
			set { _challengePointMax = value; }
		}
		/// <summary>
		/// Readonly, with a getter only: protobuf-net adds decoded items to this existing list
		/// instead of replacing it, so deserializing into an object that already holds targets
		/// appends to them.
		/// </summary>
		private readonly List<ChallengeTargetMsg> _challengeTargets = new List<ChallengeTargetMsg>();
		[ProtoMember(4, Name="challengeTargets", DataFormat = DataFormat.Default)]
		public List<ChallengeTargetMsg> challengeTargets
		{
			get { return _challengeTargets; }
		}
		private int _myRank = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name="myRank", DataFormat = DataFormat.TwosComplement)]
		public int myRank
		{
			get { return _myRank; }
			set { _myRank = value; }
		}
		private int _myPower = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name="myPower", DataFormat = DataFormat.TwosComplement)]
		public int myPower
		{
			get { return _myPower; }
			set { _myPower = value; }
		}
		private string _buyPointParam = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(7, IsRequired = false, Name="buyPointParam", DataFormat = DataFormat.Default)]
		public string buyPointParam
		{
			get { return _buyPointParam; }
			set { _buyPointParam = value; }
		}
		private int _myScore = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(8, IsRequired = false, Name="myScore", DataFormat = DataFormat.TwosComplement)]
		public int myScore
		{
			get { return _myScore; }
			set { _myScore = value; }
		}
		private readonly List<int> _heroids = new List<int>();
		/// <summary>
		/// Repeated int without IsPacked, so each element goes out with its own tag: field 9 with
		/// wire type 0 gives the key byte (9&lt;&lt;3)|0 = 0x48, and [5, 7] is written as 0x48 0x05
		/// 0x48 0x07.
		/// </summary>
		[ProtoMember(9, Name="heroids", DataFormat = DataFormat.TwosComplement)]
		public List<int> heroids
		{
			get { return _heroids; }
		}

		private readonly List<int> _armyids = new List<int>();
		[ProtoMember(10, Name="armyids", DataFormat = DataFormat.TwosComplement)]
		public List<int> armyids
		{
			get { return _armyids; }
		}

		/// <summary>
		/// Strings use wire type 2, so each element is written as key 0x5A ((11&lt;&lt;3)|2)
		/// followed by a length prefix and the UTF-8 bytes; an empty string still takes two bytes
		/// here because list items are not checked against a default.
		/// </summary>
		private readonly List<string> _skillids = new List<string>();
		[ProtoMember(11, Name="skillids", DataFormat = DataFormat.Default)]
		public List<string> skillids
		{
			get { return _skillids; }
		}

		private int _power = default(int);
		/// <summary>
		/// TwosComplement uses a plain varint, so small non-negative values are cheap but any
		/// negative value takes ten bytes; ZigZag would be needed to make negatives short.
		/// </summary>
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(12, IsRequired = false, Name="power", DataFormat = DataFormat.TwosComplement)]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}
		private readonly List<int> _equipPowers = new List<int>();
		/// <summary>
		/// Same unpacked layout as heroids, under key byte 0x68 ((13&lt;&lt;3)|0) for each element.
		/// </summary>
		[ProtoMember(13, Name="equipPowers", DataFormat = DataFormat.TwosComplement)]
		public List<int> equipPowers
		{
			get { return _equipPowers; }
		}

		/// <summary>
		/// Lazily set storage for fields whose numbers this class does not declare; it stays null
		/// until the serializer asks for it with createIfMissing true.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// Delegates to protobuf-net, which returns the existing extension, creates one into the
		/// ref field when createIfMissing is true, or returns null when it is false and nothing has
		/// been stored yet.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Element type of resLadderInfoMsg.challengeTargets, written as a length-delimited sub-message
	/// under field 4 of that parent.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = "ChallengeTargetMsg")]
	public class ChallengeTargetMsg : IExtensible
	{	
		private int _playerId = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name="playerId", DataFormat = DataFormat.TwosComplement)]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private string _playerName = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name="playerName", DataFormat = DataFormat.Default)]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}
		private int _rank = default(int);
		/// <summary>
		/// A rank of 0 is the default and so is never written; a receiver cannot tell an explicit 0
		/// from an absent field.
		/// </summary>
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name="rank", DataFormat = DataFormat.TwosComplement)]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private int _power = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name="power", DataFormat = DataFormat.TwosComplement)]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}
		private int _heroId = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name="heroId", DataFormat = DataFormat.TwosComplement)]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		private string _gangName = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(6, IsRequired = false, Name="gangName", DataFormat = DataFormat.Default)]
		public string gangName
		{
			get { return _gangName; }
			set { _gangName = value; }
		}

		private IExtension extensionObject;

		/// <summary>
		/// Same extension pattern as in resLadderInfoMsg; each instance keeps its own unknown
		/// fields apart from its parent's.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

  	/// <summary>
  	/// Single-field message; when targetId is 0 the serialized body is empty, since the only member
  	/// equals its default.
  	/// </summary>
  	[System.Serializable]
	[ProtoContract(Name = "reqBattleDataMsg")]
	public class reqBattleDataMsg : IExtensible
	{	
		private int _targetId = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name="targetId", DataFormat = DataFormat.TwosComplement)]
		public int targetId
		{
			// Example: targetId 300 encodes as key 0x08 then the varint bytes 0xAC 0x02, three
			// bytes in all.
			get { return _targetId; }
			set { _targetId = value; }
		}
        private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

  	/// <summary>
  	/// Holds two nested LadderFightMsg values, each written as a length-delimited sub-message,
  	/// field 1 (key 0x0A) and field 2 (key 0x12).
  	/// </summary>
  	[System.Serializable]
	[ProtoContract(Name = "resBattleDataMsg")]
	public class resBattleDataMsg : IExtensible
	{	
		/// <summary>
		/// Default null with DefaultValue(null): when no field 1 arrives, lPlayer stays null, so
		/// code that reads it must check for null before going into it.
		/// </summary>
		private LadderFightMsg _lPlayer = null;
		[System.ComponentModel.DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name="lPlayer", DataFormat = DataFormat.Default)]
		public LadderFightMsg lPlayer
		{
			get { return _lPlayer; }
			set { _lPlayer = value; }
		}
		/// <summary>
		/// Same null rule as lPlayer; one side can be present while the other is null after
		/// decoding.
		/// </summary>
		private LadderFightMsg _rPlayer = null;
		[System.ComponentModel.DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name="rPlayer", DataFormat = DataFormat.Default)]
		public LadderFightMsg rPlayer
		{
			get { return _rPlayer; }
			set { _rPlayer = value; }
		}

        private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

  	/// <summary>
  	/// Groups three repeated sub-message lists with scalar player fields; the list element types
  	/// HeroFightInfoMsg, ArmyFightInfoMsg and SkillInfoMsg share this namespace.
  	/// </summary>
  	[System.Serializable]
	[ProtoContract(Name = "LadderFightMsg")]
	public class LadderFightMsg : IExtensible
	{	
		/// <summary>
		/// Getter-only list: reuse of a LadderFightMsg instance for a second decode appends heroes
		/// to the earlier ones unless the caller clears the list first.
		/// </summary>
		private readonly List<HeroFightInfoMsg> _heroList = new List<HeroFightInfoMsg>();
		[ProtoMember(1, Name="heroList", DataFormat = DataFormat.Default)]
		public List<HeroFightInfoMsg> heroList
		{
			get { return _heroList; }
		}

		private readonly List<ArmyFightInfoMsg> _armyList = new List<ArmyFightInfoMsg>();
		[ProtoMember(2, Name="armyList", DataFormat = DataFormat.Default)]
		public List<ArmyFightInfoMsg> armyList
		{
			get { return _armyList; }
		}

		/// <summary>
		/// Each SkillInfoMsg element is encoded as its own field-3 entry, so their order on the
		/// wire follows their order in the list.
		/// </summary>
		private readonly List<SkillInfoMsg> _otcSkillList = new List<SkillInfoMsg>();
		[ProtoMember(3, Name="otcSkillList", DataFormat = DataFormat.Default)]
		public List<SkillInfoMsg> otcSkillList
		{
			get { return _otcSkillList; }
		}

		private int _playerId = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name="playerId", DataFormat = DataFormat.TwosComplement)]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private string _playerName = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(5, IsRequired = false, Name="playerName", DataFormat = DataFormat.Default)]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}
		private int _fightPower = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name="fightPower", DataFormat = DataFormat.TwosComplement)]
		public int fightPower
		{
			get { return _fightPower; }
			set { _fightPower = value; }
		}
		private int _heroId = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name="heroId", DataFormat = DataFormat.TwosComplement)]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
        private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

  	/// <summary>
  	/// Carries five optional fields; any field left at its default is dropped, so a fully default
  	/// instance serializes to zero bytes.
  	/// </summary>
  	[System.Serializable]
	[ProtoContract(Name = "reqSettleBattleMsg")]
	public class reqSettleBattleMsg : IExtensible
	{	
		private int _targetId = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name="targetId", DataFormat = DataFormat.TwosComplement)]
		public int targetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}
		private string _result = string.Empty;
		/// <summary>
		/// A null assigned here is not written either, and after a round trip the receiver holds
		/// string.Empty, not null.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name="result", DataFormat = DataFormat.Default)]
		public string result
		{
			get { return _result; }
			set { _result = value; }
		}
		private int _type = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// A long, so values past the int range fit; as a varint its encoded size grows with
		/// magnitude, up to ten bytes.
		/// </summary>
		private long _sysTime = default(long);
		[System.ComponentModel.DefaultValue(default(long))]
		[ProtoMember(4, IsRequired = false, Name="sysTime", DataFormat = DataFormat.TwosComplement)]
		public long sysTime
		{
			get { return _sysTime; }
			set { _sysTime = value; }
		}
		/// <summary>
		/// Declared as int with default 0, so only nonzero values reach the wire.
		/// </summary>
		private int _isSweep = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name="isSweep", DataFormat = DataFormat.TwosComplement)]
		public int isSweep
		{
			get { return _isSweep; }
			set { _isSweep = value; }
		}
        private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

  	/// <summary>
  	/// Two scalar fields; a message with both rank and score at 0 has an empty body.
  	/// </summary>
  	[System.Serializable]
	[ProtoContract(Name = "resSettleBattleMsg")]
	public class resSettleBattleMsg : IExtensible
	{	
		private int _rank = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name="rank", DataFormat = DataFormat.TwosComplement)]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private int _score = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name="score", DataFormat = DataFormat.TwosComplement)]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
        private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

  	/// <summary>
  	/// Pairs a repeated EnemyInfoMsg list with an int field; an empty list writes nothing, so the
  	/// receiver also gets an empty list, never null.
  	/// </summary>
  	[System.Serializable]
	[ProtoContract(Name = "resEnemyInfosMsg")]
	public class resEnemyInfosMsg : IExtensible
	{	
		private readonly List<EnemyInfoMsg> _enemyInfos = new List<EnemyInfoMsg>();
		[ProtoMember(1, Name="enemyInfos", DataFormat = DataFormat.Default)]
		public List<EnemyInfoMsg> enemyInfos
		{
			get { return _enemyInfos; }
		}

		/// <summary>
		/// Plain int with default 0, encoded under key 0x10 ((2&lt;&lt;3)|0) only when nonzero;
		/// nothing in this class ties its value to the list's count.
		/// </summary>
		private int _isNull = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name="isNull", DataFormat = DataFormat.TwosComplement)]
		public int isNull
		{
			get { return _isNull; }
			set { _isNull = value; }
		}
        private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

  /// <summary>
  /// Element type of resEnemyInfosMsg.enemyInfos; it mixes string and int fields, and all of them
  /// are optional with default values.
  /// </summary>
  [System.Serializable]
	[ProtoContract(Name = "EnemyInfoMsg")]
	public class EnemyInfoMsg : IExtensible
	{	
		private int _playerId = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name="playerId", DataFormat = DataFormat.TwosComplement)]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private string _playerName = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name="playerName", DataFormat = DataFormat.Default)]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}
		private string _icon = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(3, IsRequired = false, Name="icon", DataFormat = DataFormat.Default)]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		private int _power = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name="power", DataFormat = DataFormat.TwosComplement)]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}
		private int _lv = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name="lv", DataFormat = DataFormat.TwosComplement)]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		private int _vipLv = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name="vipLv", DataFormat = DataFormat.TwosComplement)]
		public int vipLv
		{
			get { return _vipLv; }
			set { _vipLv = value; }
		}
		private int _score = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name="score", DataFormat = DataFormat.TwosComplement)]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		private int _changeScore = default(int);
		/// <summary>
		/// Stored as TwosComplement, so a negative changeScore is legal but costs ten bytes on the
		/// wire.
		/// </summary>
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(8, IsRequired = false, Name="changeScore", DataFormat = DataFormat.TwosComplement)]
		public int changeScore
		{
			get { return _changeScore; }
			set { _changeScore = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

  	/// <summary>
  	/// Same shape as resEnemyInfosMsg: a repeated list in field 1 and an int in field 2, with the
  	/// same append-on-merge behaviour for the list.
  	/// </summary>
  	[System.Serializable]
	[ProtoContract(Name = "resChallengeLogMsg")]
	public class resChallengeLogMsg : IExtensible
	{	
		private readonly List<ChallengeLogMsg> _challengeLogs = new List<ChallengeLogMsg>();
		[ProtoMember(1, Name="challengeLogs", DataFormat = DataFormat.Default)]
		public List<ChallengeLogMsg> challengeLogs
		{
			get { return _challengeLogs; }
		}

		private int _isNull = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name="isNull", DataFormat = DataFormat.TwosComplement)]
		public int isNull
		{
			get { return _isNull; }
			set { _isNull = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

  	/// <summary>
  	/// Element type of resChallengeLogMsg.challengeLogs; five optional fields, each omitted when at
  	/// its default.
  	/// </summary>
  	[System.Serializable]
	[ProtoContract(Name = "ChallengeLogMsg")]
	public class ChallengeLogMsg : IExtensible
	{	
		private int _targetId = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name="targetId", DataFormat = DataFormat.TwosComplement)]
		public int targetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}
		private string _targetName = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name="targetName", DataFormat = DataFormat.Default)]
		public string targetName
		{
			get { return _targetName; }
			set { _targetName = value; }
		}
		private int _win = default(int);
		/// <summary>
		/// An int, not a bool, so any varint value decodes here; a zero is never written, and a
		/// missing field reads as 0.
		/// </summary>
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name="win", DataFormat = DataFormat.TwosComplement)]
		public int win
		{
			get { return _win; }
			set { _win = value; }
		}
		private int _score = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name="score", DataFormat = DataFormat.TwosComplement)]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		private int _type = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

  	/// <summary>
  	/// Single int field; a curPoint of 0 produces an empty message body.
  	/// </summary>
  	[System.Serializable]
	[ProtoContract(Name = "resBuyChallengePointMsg")]
	public class resBuyChallengePointMsg : IExtensible
	{	
		private int _curPoint = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name="curPoint", DataFormat = DataFormat.TwosComplement)]
		public int curPoint
		{
			get { return _curPoint; }
			set { _curPoint = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Thirteen optional string fields numbered 1 to 13; every one starts as string.Empty, and
	/// empty strings are not written, so a sender sets only what it has.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name = "ReqCreateLoginMsg")]
	public class ReqCreateLoginMsg : IExtensible
	{	
		private string _userName = string.Empty;
		/// <summary>
		/// DefaultValue("") matches the string.Empty initializer, so an empty value is skipped and
		/// read back the same.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(1, IsRequired = false, Name="userName", DataFormat = DataFormat.Default)]
		public string userName
		{
			get { return _userName; }
			set { _userName = value; }
		}
		private string _password = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name="password", DataFormat = DataFormat.Default)]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}
		private string _time = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(3, IsRequired = false, Name="time", DataFormat = DataFormat.Default)]
		public string time
		{
			get { return _time; }
			set { _time = value; }
		}
		private string _sign = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(4, IsRequired = false, Name="sign", DataFormat = DataFormat.Default)]
		public string sign
		{
			get { return _sign; }
			set { _sign = value; }
		}
		private string _uuid = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(5, IsRequired = false, Name="uuid", DataFormat = DataFormat.Default)]
		public string uuid
		{
			get { return _uuid; }
			set { _uuid = value; }
		}
		private string _channel = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(6, IsRequired = false, Name="channel", DataFormat = DataFormat.Default)]
		public string channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		private string _phone = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(7, IsRequired = false, Name="phone", DataFormat = DataFormat.Default)]
		public string phone
		{
			get { return _phone; }
			set { _phone = value; }
		}
		private string _os = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(8, IsRequired = false, Name="os", DataFormat = DataFormat.Default)]
		public string os
		{
			get { return _os; }
			set { _os = value; }
		}
		private string _mac = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(9, IsRequired = false, Name="mac", DataFormat = DataFormat.Default)]
		public string mac
		{
			get { return _mac; }
			set { _mac = value; }
		}
		private string _idfa = string.Empty;
		/// <summary>
		/// Field numbers above 15 would need a two-byte key; fields 10 to 13 still fit in one key
		/// byte, for example 0x52 ((10&lt;&lt;3)|2) here.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(10, IsRequired = false, Name="idfa", DataFormat = DataFormat.Default)]
		public string idfa
		{
			get { return _idfa; }
			set { _idfa = value; }
		}
		private string _netType = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(11, IsRequired = false, Name="netType", DataFormat = DataFormat.Default)]
		public string netType
		{
			get { return _netType; }
			set { _netType = value; }
		}
		private string _nickName = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(12, IsRequired = false, Name="nickName", DataFormat = DataFormat.Default)]
		public string nickName
		{
			get { return _nickName; }
			set { _nickName = value; }
		}
		private string _site = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(13, IsRequired = false, Name="site", DataFormat = DataFormat.Default)]
		public string site
		{
			get { return _site; }
			set { _site = value; }
		}
		
		/// <summary>
		/// Keeps fields from a newer sender that this class does not declare, so they are written
		/// back unchanged if this object is passed on.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
