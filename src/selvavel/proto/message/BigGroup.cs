/*
 * Protobuf-net message contracts that turn plain objects into protocol-buffer bytes and back,
 * grouped around red-point state, defensive line-ups, quality caps, ranking lists and relicwar
 * node lists. Each class maps its properties to numbered wire tags, and some classes nest others:
 * a list of red points, a ranking response with entries plus the caller's own row, and a relicwar
 * list of node summaries. None of the classes contain logic. The serializer reads the attributes,
 * fills repeated fields by adding to the existing lists, and keeps any unrecognised tags in a
 * per-instance extension object. A maintainer must keep tag numbers stable, because the tag, not
 * the property name, identifies a field on the wire.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
/// <summary>
/// Wraps a repeated list of RedPointMsg entries so that many red-point states travel in one
/// message; an empty list produces an empty payload.
/// </summary>
[Serializable, ProtoContract(Name = @"SyncRedPointMsg")]
public class SyncRedPointMsg : IExtensible
{
	/// <summary>
	/// The list is readonly and exposed without a setter, so it is never null. Protobuf-net adds
	/// decoded items to this same instance, and callers fill it with Add rather than by assigning a
	/// new list.
	/// </summary>
	private readonly List<selvavel.proto.message.RedPointMsg> _RedPointMsg = new List<selvavel.proto.message.RedPointMsg>();
	/// <summary>
	/// DataFormat.Default on a message-typed list writes each element as its own length-prefixed
	/// sub-message under tag 1, in list order.
	/// </summary>
	[ProtoMember(1, Name = @"RedPointMsg", DataFormat = DataFormat.Default)]
	public List<selvavel.proto.message.RedPointMsg> RedPointMsg
	{
		get { return _RedPointMsg; }
	}
	/// <summary>
	/// Holds wire fields the contract does not declare so that re-serializing the object writes
	/// them back. It stays null until the serializer requests it with createIfMissing set to true.
	/// </summary>
	IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
/// <summary>
/// A single type/state pair of ints; neither field is required, so a default instance serializes to
/// zero bytes.
/// </summary>
[Serializable, ProtoContract(Name = @"RedPointMsg")]
public class RedPointMsg : IExtensible
{
	private int _type = default(int);
	/// <summary>
	/// TwosComplement writes a plain varint. A negative value takes ten bytes instead of the
	/// compact ZigZag form. Because 0 matches DefaultValue it is not written, so the receiver
	/// cannot tell an explicit 0 from an absent field.
	/// </summary>
	[ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int type
	{
		get { return _type; }
		set { _type = value; }
	}
	private int _state = default(int);
	[ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int state
	{
		get { return _state; }
		set { _state = value; }
	}
	IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
/// <summary>
/// Carries a line-up request made of parallel lists of hero ids, army ids and skill ids plus two
/// int selectors. Nothing here checks that the lists have equal lengths or line up by index.
/// </summary>
[Serializable, ProtoContract(Name = @"ReqDefEmbattleMsg")]
public class ReqDefEmbattleMsg : IExtensible
{
	private int _type = default(int);
	[DefaultValue(default(int))]
	[ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
	public int type
	{
		get { return _type; }
		set { _type = value; }
	}
	/// <summary>
	/// A repeated int without the packed option, so each element goes out as its own tag-2 varint
	/// entry; for example [3, 7] becomes two separate tag-2 fields.
	/// </summary>
	private readonly List<int> _heroids = new List<int>();
	[ProtoMember(2, Name = @"heroids", DataFormat = DataFormat.TwosComplement)]
	public List<int> heroids
	{
		get { return _heroids; }
	}
	private readonly List<int> _armyids = new List<int>();
	[ProtoMember(3, Name = @"armyids", DataFormat = DataFormat.TwosComplement)]
	public List<int> armyids
	{
		get { return _armyids; }
	}
	/// <summary>
	/// Skill ids are strings here, unlike the int hero and army ids. Each entry is written as a
	/// length-delimited UTF-8 string under tag 4.
	/// </summary>
	private readonly List<string> _skillids = new List<string>();
	[ProtoMember(4, Name = @"skillids", DataFormat = DataFormat.Default)]
	public List<string> skillids
	{
		get { return _skillids; }
	}
	/// <summary>
	/// Tag 5 sits after the lists, so adding fields later must use numbers above 5 to leave
	/// existing payloads readable.
	/// </summary>
	private int _embattletype = default(int);
	[ProtoMember(5, IsRequired = false, Name = @"embattletype", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int embattletype
	{
		get { return _embattletype; }
		set { _embattletype = value; }
	}
	IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
/// <summary>
/// Holds the line-up response. It has the same type, heroids, armyids and skillids members as the
/// request but at tags 3 to 6 instead of 1 to 4. Copying by property name works, but bytes of one
/// class cannot be parsed as the other.
/// </summary>
[Serializable, ProtoContract(Name = @"ResDefEmbattleMsg")]
public class ResDefEmbattleMsg : IExtensible
{
	/// <summary>
	/// Like every int here, result is sent only when it is non-zero. A reader sees 0 both when the
	/// sender wrote 0 and when it omitted the field.
	/// </summary>
	private int _result = default(int);
	[DefaultValue(default(int))]
	[ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
	public int result
	{
		get { return _result; }
		set { _result = value; }
	}
	private int _power = default(int);
	[DefaultValue(default(int))]
	[ProtoMember(2, IsRequired = false, Name = @"power", DataFormat = DataFormat.TwosComplement)]
	public int power
	{
		get { return _power; }
		set { _power = value; }
	}
	private int _type = default(int);
	[DefaultValue(default(int))]
	[ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
	public int type
	{
		get { return _type; }
		set { _type = value; }
	}
	private readonly List<int> _heroids = new List<int>();
	[ProtoMember(4, Name = @"heroids", DataFormat = DataFormat.TwosComplement)]
	public List<int> heroids
	{
		get { return _heroids; }
	}
	private readonly List<int> _armyids = new List<int>();
	[ProtoMember(5, Name = @"armyids", DataFormat = DataFormat.TwosComplement)]
	public List<int> armyids
	{
		get { return _armyids; }
	}
	private readonly List<string> _skillids = new List<string>();
	[ProtoMember(6, Name = @"skillids", DataFormat = DataFormat.Default)]
	public List<string> skillids
	{
		get { return _skillids; }
	}
	IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
/// <summary>
/// Four independent int caps, one per category, at tags 1 to 4. Only non-zero values take space on
/// the wire.
/// </summary>
[Serializable, ProtoContract(Name = @"ResSynQualityMax")]
public class ResSynQualityMax : IExtensible
{
	private int _equip = default(int);
	[ProtoMember(1, IsRequired = false, Name = @"equip", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int equip
	{
		get { return _equip; }
		set { _equip = value; }
	}
	private int _godEquip = default(int);
	[ProtoMember(2, IsRequired = false, Name = @"godEquip", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int godEquip
	{
		get { return _godEquip; }
		set { _godEquip = value; }
	}
	private int _stone = default(int);
	[ProtoMember(3, IsRequired = false, Name = @"stone", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int stone
	{
		get { return _stone; }
		set { _stone = value; }
	}
	private int _hero = default(int);
	[DefaultValue(default(int))]
	[ProtoMember(4, IsRequired = false, Name = @"hero", DataFormat = DataFormat.TwosComplement)]
	public int hero
	{
		get { return _hero; }
		set { _hero = value; }
	}
	IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
/// <summary>
/// One ranking row that mixes ints, strings and a hero-id list. It appears as a repeated element of
/// ResRankInfoMsg.
/// </summary>
[Serializable, ProtoContract(Name = @"RankInfoMsg")]
public class RankInfoMsg : IExtensible
{
	private int _playerId = default(int);
	[DefaultValue(default(int))]
	[ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.TwosComplement)]
	public int playerId
	{
		get { return _playerId; }
		set { _playerId = value; }
	}
	private int _rank = default(int);
	[DefaultValue(default(int))]
	[ProtoMember(2, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
	public int rank
	{
		get { return _rank; }
		set { _rank = value; }
	}
	/// <summary>
	/// Starts as an empty string, which matches DefaultValue(""), so an empty icon is not written.
	/// The setter stores whatever it is given, so assigning null makes the getter return null
	/// instead of empty.
	/// </summary>
	private string _headIcon = string.Empty;
	[DefaultValue("")]
	[ProtoMember(3, IsRequired = false, Name = @"headIcon", DataFormat = DataFormat.Default)]
	public string headIcon
	{
		get { return _headIcon; }
		set { _headIcon = value; }
	}
	private string _name = string.Empty;
	[ProtoMember(4, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
	[DefaultValue("")]
	public string name
	{
		get { return _name; }
		set { _name = value; }
	}
	private string _gangName = string.Empty;
	[ProtoMember(5, IsRequired = false, Name = @"gangName", DataFormat = DataFormat.Default)]
	[DefaultValue("")]
	public string gangName
	{
		get { return _gangName; }
		set { _gangName = value; }
	}
	private int _level = default(int);
	[DefaultValue(default(int))]
	[ProtoMember(6, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
	public int level
	{
		get { return _level; }
		set { _level = value; }
	}
	private int _vip = default(int);
	[ProtoMember(7, IsRequired = false, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int vip
	{
		get { return _vip; }
		set { _vip = value; }
	}
	/// <summary>
	/// The property named value has a setter whose own value keyword refers to the incoming
	/// argument. The assignment therefore writes the argument into _value, not the property into
	/// itself.
	/// </summary>
	private int _value = default(int);
	[ProtoMember(8, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int value
	{
		get { return _value; }
		set { _value = value; }
	}
	/// <summary>
	/// The list keeps duplicates and order exactly as decoded. It is repeated unpacked under tag 9.
	/// </summary>
	private readonly List<int> _heroid = new List<int>();
	[ProtoMember(9, Name = @"heroid", DataFormat = DataFormat.TwosComplement)]
	public List<int> heroid
	{
		get { return _heroid; }
	}
	/// <summary>
	/// Tag 10 comes after the list at tag 9. Tag order does not affect decoding, but numbers must
	/// stay unique within the class.
	/// </summary>
	private int _power = default(int);
	[ProtoMember(10, IsRequired = false, Name = @"power", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int power
	{
		get { return _power; }
		set { _power = value; }
	}
	IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
/// <summary>
/// Holds the requester's own rank and value, sent as the optional nested field of ResRankInfoMsg.
/// </summary>
[Serializable, ProtoContract(Name = @"SelfRankInfoMsg")]
public class SelfRankInfoMsg : IExtensible
{
	private int _rank = default(int);
	[ProtoMember(1, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int rank
	{
		get { return _rank; }
		set { _rank = value; }
	}
	private int _value = default(int);
	[DefaultValue(default(int))]
	[ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
	public int value
	{
		get { return _value; }
		set { _value = value; }
	}
	IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
/// <summary>
/// A one-field request whose only content is the int selector. When type is 0 the encoded message
/// is empty.
/// </summary>
[Serializable, ProtoContract(Name = @"ReqRankInfoMsg")]
public class ReqRankInfoMsg : IExtensible
{
	private int _type = default(int);
	[ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int type
	{
		get { return _type; }
		set { _type = value; }
	}
	IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
/// <summary>
/// Holds a ranking list together with the caller's own entry. The type field at tag 1 lets the
/// receiver match the reply to the requested selector value.
/// </summary>
[Serializable, ProtoContract(Name = @"ResRankInfoMsg")]
public class ResRankInfoMsg : IExtensible
{
	private int _type = default(int);
	[ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int type
	{
		get { return _type; }
		set { _type = value; }
	}
	/// <summary>
	/// Entries are appended in wire order, so any ordering by rank has to come from the sender;
	/// this class does not sort.
	/// </summary>
	private readonly List<RankInfoMsg> _ranks = new List<RankInfoMsg>();
	[ProtoMember(2, Name = @"ranks", DataFormat = DataFormat.Default)]
	public List<RankInfoMsg> ranks
	{
		get { return _ranks; }
	}
	/// <summary>
	/// Defaults to null and is set only when tag 3 is present. Consumers must null-check self
	/// before reading rank or value.
	/// </summary>
	private SelfRankInfoMsg _self = null;
	[DefaultValue(null)]
	[ProtoMember(3, IsRequired = false, Name = @"self", DataFormat = DataFormat.Default)]
	public SelfRankInfoMsg self
	{
		get { return _self; }
		set { _self = value; }
	}
	IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
/// <summary>
/// A compact summary of one node: ids, life, occupier identity and two long timestamps. Instances
/// arrive as elements of ResRelicwarListMsg.infos.
/// </summary>
[Serializable, ProtoContract(Name = @"RelicwarNodeSimpleInfoMsg")]
public class RelicwarNodeSimpleInfoMsg : IExtensible
{
	private int _relicwarId = default(int);
	[ProtoMember(1, IsRequired = false, Name = @"relicwarId", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int relicwarId
	{
		get { return _relicwarId; }
		set { _relicwarId = value; }
	}
	private int _type = default(int);
	[DefaultValue(default(int))]
	[ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
	public int type
	{
		get { return _type; }
		set { _type = value; }
	}
	private int _life = default(int);
	[DefaultValue(default(int))]
	[ProtoMember(3, IsRequired = false, Name = @"life", DataFormat = DataFormat.TwosComplement)]
	public int life
	{
		get { return _life; }
		set { _life = value; }
	}
	private int _occupyPlayerId = default(int);
	[DefaultValue(default(int))]
	[ProtoMember(4, IsRequired = false, Name = @"occupyPlayerId", DataFormat = DataFormat.TwosComplement)]
	public int occupyPlayerId
	{
		get { return _occupyPlayerId; }
		set { _occupyPlayerId = value; }
	}
	private string _occupyName = string.Empty;
	[ProtoMember(5, IsRequired = false, Name = @"occupyName", DataFormat = DataFormat.Default)]
	[DefaultValue("")]
	public string occupyName
	{
		get { return _occupyName; }
		set { _occupyName = value; }
	}
	/// <summary>
	/// A 64-bit varint. Its unit and epoch are not defined in this class, and 0 is both the default
	/// and the omitted value.
	/// </summary>
	private long _occupyOverTime = default(long);
	[DefaultValue(default(long))]
	[ProtoMember(6, IsRequired = false, Name = @"occupyOverTime", DataFormat = DataFormat.TwosComplement)]
	public long occupyOverTime
	{
		get { return _occupyOverTime; }
		set { _occupyOverTime = value; }
	}
	private long _protectOverTime = default(long);
	[DefaultValue(default(long))]
	[ProtoMember(7, IsRequired = false, Name = @"protectOverTime", DataFormat = DataFormat.TwosComplement)]
	public long protectOverTime
	{
		get { return _protectOverTime; }
		set { _protectOverTime = value; }
	}
	private string _gangName = string.Empty;
	[ProtoMember(8, IsRequired = false, Name = @"gangName", DataFormat = DataFormat.Default)]
	[DefaultValue("")]
	public string gangName
	{
		get { return _gangName; }
		set { _gangName = value; }
	}
	IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
/// <summary>
/// The detailed form of a node. Tags 1 to 7 have the same types as the summary, but tags 4 and 5
/// are named playerId and playerName here, and gangName moves from tag 8 to tag 19. Conversion code
/// must map by meaning, not by tag or name.
/// </summary>
[Serializable, ProtoContract(Name = @"RelicwarNodeInfoMsg")]
public class RelicwarNodeInfoMsg : IExtensible
{
	private int _relicwarId = default(int);
	[ProtoMember(1, IsRequired = false, Name = @"relicwarId", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int relicwarId
	{
		get { return _relicwarId; }
		set { _relicwarId = value; }
	}
	private int _type = default(int);
	[DefaultValue(default(int))]
	[ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
	public int type
	{
		get { return _type; }
		set { _type = value; }
	}
	private int _life = default(int);
	[ProtoMember(3, IsRequired = false, Name = @"life", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int life
	{
		get { return _life; }
		set { _life = value; }
	}
	private int _playerId = default(int);
	[ProtoMember(4, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int playerId
	{
		get { return _playerId; }
		set { _playerId = value; }
	}
	private string _playerName = string.Empty;
	[ProtoMember(5, IsRequired = false, Name = @"playerName", DataFormat = DataFormat.Default)]
	[DefaultValue("")]
	public string playerName
	{
		get { return _playerName; }
		set { _playerName = value; }
	}
	private long _occupyOverTime = default(long);
	[DefaultValue(default(long))]
	[ProtoMember(6, IsRequired = false, Name = @"occupyOverTime", DataFormat = DataFormat.TwosComplement)]
	public long occupyOverTime
	{
		get { return _occupyOverTime; }
		set { _occupyOverTime = value; }
	}
	private long _protectOverTime = default(long);
	[DefaultValue(default(long))]
	[ProtoMember(7, IsRequired = false, Name = @"protectOverTime", DataFormat = DataFormat.TwosComplement)]
	public long protectOverTime
	{
		get { return _protectOverTime; }
		set { _protectOverTime = value; }
	}
	/// <summary>
	/// The occupier's line-up is kept as three parallel lists at tags 8 to 10. Their layout matches
	/// the selfHeroids, selfArmyids and selfSkills lists at tags 11 to 13.
	/// </summary>
	private readonly List<int> _occupyHeroids = new List<int>();
	[ProtoMember(8, Name = @"occupyHeroids", DataFormat = DataFormat.TwosComplement)]
	public List<int> occupyHeroids
	{
		get { return _occupyHeroids; }
	}
	private readonly List<int> _occupyArmyids = new List<int>();
	[ProtoMember(9, Name = @"occupyArmyids", DataFormat = DataFormat.TwosComplement)]
	public List<int> occupyArmyids
	{
		get { return _occupyArmyids; }
	}
	private readonly List<string> _occupySkills = new List<string>();
	[ProtoMember(10, Name = @"occupySkills", DataFormat = DataFormat.Default)]
	public List<string> occupySkills
	{
		get { return _occupySkills; }
	}
	/// <summary>
	/// The self lists are separate instances from the occupy lists, so filling one group never
	/// changes the other.
	/// </summary>
	private readonly List<int> _selfHeroids = new List<int>();
	[ProtoMember(11, Name = @"selfHeroids", DataFormat = DataFormat.TwosComplement)]
	public List<int> selfHeroids
	{
		get { return _selfHeroids; }
	}
	private readonly List<int> _selfArmyids = new List<int>();
	[ProtoMember(12, Name = @"selfArmyids", DataFormat = DataFormat.TwosComplement)]
	public List<int> selfArmyids
	{
		get { return _selfArmyids; }
	}
	private readonly List<string> _selfSkills = new List<string>();
	[ProtoMember(13, Name = @"selfSkills", DataFormat = DataFormat.Default)]
	public List<string> selfSkills
	{
		get { return _selfSkills; }
	}
	private int _power = default(int);
	[ProtoMember(14, IsRequired = false, Name = @"power", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int power
	{
		get { return _power; }
		set { _power = value; }
	}
	/// <summary>
	/// Repeated ints under tag 15. Nothing here ties their count or order to the hero lists.
	/// </summary>
	private readonly List<int> _equipPowers = new List<int>();
	[ProtoMember(15, Name = @"equipPowers", DataFormat = DataFormat.TwosComplement)]
	public List<int> equipPowers
	{
		get { return _equipPowers; }
	}
	private int _totalAward = default(int);
	[ProtoMember(16, IsRequired = false, Name = @"totalAward", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int totalAward
	{
		get { return _totalAward; }
		set { _totalAward = value; }
	}
	/// <summary>
	/// The long cooldown uses varint encoding like the other timestamps and is omitted when 0.
	/// </summary>
	private long _occupyCD = default(long);
	[DefaultValue(default(long))]
	[ProtoMember(17, IsRequired = false, Name = @"occupyCD", DataFormat = DataFormat.TwosComplement)]
	public long occupyCD
	{
		get { return _occupyCD; }
		set { _occupyCD = value; }
	}
	private int _addTimes = default(int);
	[DefaultValue(default(int))]
	[ProtoMember(18, IsRequired = false, Name = @"addTimes", DataFormat = DataFormat.TwosComplement)]
	public int addTimes
	{
		get { return _addTimes; }
		set { _addTimes = value; }
	}
	/// <summary>
	/// gangName is declared last at tag 19, which keeps tags 1 to 18 unchanged.
	/// </summary>
	private string _gangName = string.Empty;
	[DefaultValue("")]
	[ProtoMember(19, IsRequired = false, Name = @"gangName", DataFormat = DataFormat.Default)]
	public string gangName
	{
		get { return _gangName; }
		set { _gangName = value; }
	}
	IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
/// <summary>
/// A generic type/id/num triple. All three fields default to 0 and are omitted when 0, so an
/// all-zero award encodes to nothing.
/// </summary>
[Serializable, ProtoContract(Name = @"AwardMsg")]
public class AwardMsg : IExtensible
{
	private int _type = default(int);
	[ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int type
	{
		get { return _type; }
		set { _type = value; }
	}
	private int _id = default(int);
	[ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int id
	{
		get { return _id; }
		set { _id = value; }
	}
	private int _num = default(int);
	[DefaultValue(default(int))]
	[ProtoMember(3, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
	public int num
	{
		get { return _num; }
		set { _num = value; }
	}
	IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
/// <summary>
/// Both fields are optional ints, so a request with playerId 0 and relicwarType 0 is sent as an
/// empty message.
/// </summary>
[Serializable, ProtoContract(Name = @"ReqRelicwarListMsg")]
public class ReqRelicwarListMsg : IExtensible
{
	private int _playerId = default(int);
	[ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int playerId
	{
		get { return _playerId; }
		set { _playerId = value; }
	}
	private int _relicwarType = default(int);
	[ProtoMember(2, IsRequired = false, Name = @"relicwarType", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int relicwarType
	{
		get { return _relicwarType; }
		set { _relicwarType = value; }
	}
	IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
/// <summary>
/// Holds the node list response: a cooldown end time, the node summaries, the echoed relicwarType,
/// an isOver flag and a reset time.
/// </summary>
[Serializable, ProtoContract(Name = @"ResRelicwarListMsg")]
public class ResRelicwarListMsg : IExtensible
{
	private long _coolOverTime = default(long);
	[ProtoMember(1, IsRequired = false, Name = @"coolOverTime", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(long))]
	public long coolOverTime
	{
		get { return _coolOverTime; }
		set { _coolOverTime = value; }
	}
	/// <summary>
	/// Repeated nested messages under tag 2, decoded in order into this readonly list, which stays
	/// empty when none arrive.
	/// </summary>
	private readonly List<RelicwarNodeSimpleInfoMsg> _infos = new List<RelicwarNodeSimpleInfoMsg>();
	[ProtoMember(2, Name = @"infos", DataFormat = DataFormat.Default)]
	public List<RelicwarNodeSimpleInfoMsg> infos
	{
		get { return _infos; }
	}
	private int _relicwarType = default(int);
	[ProtoMember(3, IsRequired = false, Name = @"relicwarType", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(int))]
	public int relicwarType
	{
		get { return _relicwarType; }
		set { _relicwarType = value; }
	}
	/// <summary>
	/// isOver is carried as an int rather than a bool. Any non-zero value is sent, and 0 is
	/// omitted.
	/// </summary>
	private int _isOver = default(int);
	[DefaultValue(default(int))]
	[ProtoMember(4, IsRequired = false, Name = @"isOver", DataFormat = DataFormat.TwosComplement)]
	public int isOver
	{
		get { return _isOver; }
		set { _isOver = value; }
	}
	private long _resetTime = default(long);
	[DefaultValue(default(long))]
	[ProtoMember(5, IsRequired = false, Name = @"resetTime", DataFormat = DataFormat.TwosComplement)]
	public long resetTime
	{
		get { return _resetTime; }
		set { _resetTime = value; }
	}
	IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
