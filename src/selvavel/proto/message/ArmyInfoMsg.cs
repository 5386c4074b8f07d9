/*
 * Defines the army-related protobuf-net message contracts, which hold data only and run no logic
 * beyond property storage. ArmyInfoMsg carries one army's stats, skills and status, and it is the
 * element type of both ResArmysListMsg.armyList and ResArmyPracticeInfoMsg.armyInfoList.
 * ArmyStateMsg items are gathered in SyncArmyStateMsg, and ArmyTrainInfoMsg items in
 * resArmyTrainListMsg. The Req-prefixed classes carry a playerId, most also an armyId, and some an
 * optional nested noviceProcess. Each class keeps its own extension object so that fields it does
 * not declare survive a read-and-write round trip, and no state is shared between instances.
 */
using UnityEngine;
using System;
using ProtoBuf.Meta;
using ProtoBuf;

namespace selvavel.proto.message
{
    /// <summary>
    /// The ProtoContract name only labels the message. The encoded bytes depend on the member
    /// numbers and data formats below. Renaming a property therefore leaves the wire format
    /// unchanged, while renumbering one breaks compatibility with payloads that use the old
    /// numbers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArmyStateMsg")]
    public class ArmyStateMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates an instance through this parameterless constructor before reading
        /// fields into it, so every member missing from the input keeps its initial value.
        /// </summary>
        public ArmyStateMsg() { }

        private int _armyId;
        /// <summary>
        /// TwosComplement writes a plain varint after the key byte (1&lt;&lt;3)|0 = 8. An armyId of
        /// 300 takes two value bytes, while any negative value takes ten because the int is
        /// sign-extended to 64 bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"armyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int armyId
        {
            get { return _armyId; }
            set { _armyId = value; }
        }
        private int _uId;
        /// <summary>
        /// IsRequired is false and DefaultValue is 0, so a uId of 0 is skipped when writing and a
        /// missing field 2 reads back as 0; zero and missing cannot be told apart. The same rule
        /// applies to every int and float member in this file.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int uId
        {
            get { return _uId; }
            set { _uId = value; }
        }
        private int _useType;
        /// <summary>
        /// useType is member 3 here but member 31 in ArmyInfoMsg, which uses member 3 for life.
        /// Reading ArmyStateMsg bytes as ArmyInfoMsg would put the useType value into life, so the
        /// two classes are not interchangeable on the wire despite their shared names.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"useType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int useType
        {
            get { return _useType; }
            set { _useType = value; }
        }

        /// <summary>
        /// Stores any fields whose numbers this class does not declare. It stays null until such a
        /// field is read or an extension is requested with createIfMissing, and its contents are
        /// written back out when the message is serialized.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// This is implemented explicitly, so it can be called only through an IExtensible
        /// reference. Extensible.GetExtensionObject creates the store through the ref parameter
        /// when createIfMissing is true, which is why the field is passed by reference.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response holding a repeated ArmyInfoMsg list plus a single armyType for the message as a
    /// whole, not one per list entry.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResArmysListMsg")]
    public class ResArmysListMsg : global::ProtoBuf.IExtensible
    {
        public ResArmysListMsg() { }

        /// <summary>
        /// The list is readonly and exposed through a getter only, so protobuf-net fills it by
        /// calling Add on the existing instance. Merging bytes into an object that already holds
        /// armies appends to them instead of replacing them, so callers that reuse an instance must
        /// Clear it first. An empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ArmyInfoMsg> _armyList = new global::System.Collections.Generic.List<ArmyInfoMsg>();
        /// <summary>
        /// DataFormat.Default on a message list writes each ArmyInfoMsg as its own length-delimited
        /// entry under key (1&lt;&lt;3)|2 = 10. Three armies produce three separate field 1
        /// records, in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"armyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ArmyInfoMsg> armyList
        {
            get { return _armyList; }
        }

        private int _armyType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"armyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int armyType
        {
            get { return _armyType; }
            set { _armyType = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds 33 members numbered 1 to 33 with no gaps. Two response lists use this type, so adding
    /// or renumbering a member here changes both of them at once.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArmyInfoMsg")]
    public class ArmyInfoMsg : global::ProtoBuf.IExtensible
    {
        public ArmyInfoMsg() { }

        private int _armyId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"armyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int armyId
        {
            get { return _armyId; }
            set { _armyId = value; }
        }
        private int _uId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"uId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int uId
        {
            get { return _uId; }
            set { _uId = value; }
        }
        /// <summary>
        /// 当前血量
        /// </summary>
        private int _life;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int life
        {
            get { return _life; }
            set { _life = value; }
        }
        private int _armor;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"armor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int armor
        {
            get { return _armor; }
            set { _armor = value; }
        }
        private int _dps;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"dps", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dps
        {
            get { return _dps; }
            set { _dps = value; }
        }
        private int _attackSpeed;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"attackSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attackSpeed
        {
            get { return _attackSpeed; }
            set { _attackSpeed = value; }
        }
        private float _attackDistance;
        /// <summary>
        /// A float with FixedSize is written as four raw bytes under wire type 5. Its key is
        /// (7&lt;&lt;3)|5 = 61, so any non-zero distance costs five bytes in all. Changing the
        /// DataFormat would change the wire type that readers receive.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"attackDistance", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float attackDistance
        {
            get { return _attackDistance; }
            set { _attackDistance = value; }
        }
        private int _moveSpeed;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int moveSpeed
        {
            get { return _moveSpeed; }
            set { _moveSpeed = value; }
        }
        private int _breakNum;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"breakNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int breakNum
        {
            get { return _breakNum; }
            set { _breakNum = value; }
        }
        private int _inLine;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"inLine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int inLine
        {
            get { return _inLine; }
            set { _inLine = value; }
        }

        private int _position;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }

        private float _attackFreq;
        /// <summary>
        /// attackFreq and defAbility use the same four-byte float encoding. attackFreq's key is
        /// (12&lt;&lt;3)|5 = 101, which is still a single byte because it is below 128.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"attackFreq", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float attackFreq
        {
            get { return _attackFreq; }
            set { _attackFreq = value; }
        }
        private float _defAbility;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"defAbility", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float defAbility
        {
            get { return _defAbility; }
            set { _defAbility = value; }
        }
        private int _battlePower;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"battlePower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int battlePower
        {
            get { return _battlePower; }
            set { _battlePower = value; }
        }
        private int _resilienceLv;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"resilienceLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int resilienceLv
        {
            get { return _resilienceLv; }
            set { _resilienceLv = value; }
        }
        private int _arpLv;
        /// <summary>
        /// From member 16 on, keys no longer fit in one byte. arpLv's key is (16&lt;&lt;3)|0 = 128,
        /// encoded as the two bytes 0x80 0x01, so each non-zero value here costs one byte more than
        /// the same value at a member below 16.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"arpLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int arpLv
        {
            get { return _arpLv; }
            set { _arpLv = value; }
        }
        private int _hitLv;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"hitLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hitLv
        {
            get { return _hitLv; }
            set { _hitLv = value; }
        }
        private int _dodgeLv;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"dodgeLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dodgeLv
        {
            get { return _dodgeLv; }
            set { _dodgeLv = value; }
        }
        private int _criticaLv;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"criticaLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int criticaLv
        {
            get { return _criticaLv; }
            set { _criticaLv = value; }
        }
        private int _criticalEffectLv;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"criticalEffectLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int criticalEffectLv
        {
            get { return _criticalEffectLv; }
            set { _criticalEffectLv = value; }
        }
        private int _parryLv;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"parryLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int parryLv
        {
            get { return _parryLv; }
            set { _parryLv = value; }
        }
        private int _restore;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"restore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int restore
        {
            get { return _restore; }
            set { _restore = value; }
        }
        private int _hurtRefelectLv;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"hurtRefelectLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hurtRefelectLv
        {
            get { return _hurtRefelectLv; }
            set { _hurtRefelectLv = value; }
        }
        private int _hitRestore;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"hitRestore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hitRestore
        {
            get { return _hitRestore; }
            set { _hitRestore = value; }
        }
        private int _attack;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attack
        {
            get { return _attack; }
            set { _attack = value; }
        }
        private int _armylvtime;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"armylvtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int armylvtime
        {
            get { return _armylvtime; }
            set { _armylvtime = value; }
        }
        /// <summary>
        /// skillList at member 27 has key (27&lt;&lt;3)|2 = 218, written as 0xDA 0x01. Like
        /// armyList it is getter-only, so reading into a reused instance appends skills rather than
        /// replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SkillInfoMsg> _skillList = new global::System.Collections.Generic.List<SkillInfoMsg>();
        [global::ProtoBuf.ProtoMember(27, Name = @"skillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SkillInfoMsg> skillList
        {
            get { return _skillList; }
        }

        private int _armyLv;
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"armyLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int armyLv
        {
            get { return _armyLv; }
            set { _armyLv = value; }
        }
        private int _armyStatus;
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"armyStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int armyStatus
        {
            get { return _armyStatus; }
            set { _armyStatus = value; }
        }

        /// <summary>
        /// isHalos is an int, not a bool, so any varint value can arrive here; this class does not
        /// restrict it to 0 or 1.
        /// </summary>
        private int _isHalos;
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"isHalos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int isHalos
        {
            get { return _isHalos; }
            set { _isHalos = value; }
        }

        private int _useType;
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"useType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int useType
        {
            get { return _useType; }
            set { _useType = value; }
        }

        /// <summary>
        /// This nested message defaults to null. A null value writes nothing for member 32, and
        /// input without field 32 leaves it null, so code reading an ArmyInfoMsg must check it
        /// before use.
        /// </summary>
        private SoulMarkInfo _soulMarkInfo = null;
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"soulMarkInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SoulMarkInfo soulMarkInfo
        {
            get { return _soulMarkInfo; }
            set { _soulMarkInfo = value; }
        }

        private int _practiceTime;
        /// <summary>
        /// practiceTime has the highest number in use. A new member of this class must take a
        /// number not already in use, such as 34 or above, to avoid clashing with existing
        /// payloads.
        /// </summary>
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = @"practiceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int practiceTime
        {
            get { return _practiceTime; }
            set { _practiceTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// Request with playerId and armyId as members 1 and 2 and an optional nested noviceProcess as
    /// member 3. When noviceProcess is null, the bytes are identical to a ReqArmyBreakMsg with the
    /// same ids, so the payload alone does not show which of the two was sent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqArmyActivateMsg")]
    public class ReqArmyActivateMsg : global::ProtoBuf.IExtensible
    {
        public ReqArmyActivateMsg() { }

        private int _playerId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private int _armyId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"armyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int armyId
        {
            get { return _armyId; }
            set { _armyId = value; }
        }
        
        /// <summary>
        /// Null by default, so field 3 is written only once a caller assigns a value; a reader that
        /// finds no field 3 leaves it null.
        /// </summary>
        private reqRecordNoviceProcessMsg _noviceProcess = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"noviceProcess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public reqRecordNoviceProcessMsg noviceProcess
        {
            get { return _noviceProcess; }
            set { _noviceProcess = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// If ReqArmyActivateMsg bytes are decoded with this class, a present noviceProcess is not
    /// lost: member 3 is undeclared here, so it lands in the extension object and is written out
    /// again.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqArmyBreakMsg")]
    public class ReqArmyBreakMsg : global::ProtoBuf.IExtensible
    {
        public ReqArmyBreakMsg() { }
        private int _playerId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private int _armyId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"armyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int armyId
        {
            get { return _armyId; }
            set { _armyId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Besides playerId and armyId, this request carries five plain int options, each omitted when
    /// zero, and an optional noviceProcess.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqArmyPracticeMsg")]
    public class ReqArmyPracticeMsg : global::ProtoBuf.IExtensible
    {
        public ReqArmyPracticeMsg() { }
        private int _playerId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private int _armyId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"armyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int armyId
        {
            get { return _armyId; }
            set { _armyId = value; }
        }
        private int _armyQuicken;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"armyQuicken", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int armyQuicken
        {
            get { return _armyQuicken; }
            set { _armyQuicken = value; }
        }
        private int _armyInterrupt;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"armyInterrupt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int armyInterrupt
        {
            get { return _armyInterrupt; }
            set { _armyInterrupt = value; }
        }
        private int _armyInterruptPos;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"armyInterruptPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int armyInterruptPos
        {
            get { return _armyInterruptPos; }
            set { _armyInterruptPos = value; }
        }
        private int _armyOtherInterrupt;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"armyOtherInterrupt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int armyOtherInterrupt
        {
            get { return _armyOtherInterrupt; }
            set { _armyOtherInterrupt = value; }
        }
        
        /// <summary>
        /// noviceProcess is member 7 here but member 3 in ReqArmyActivateMsg. The same nested value
        /// is therefore keyed (7&lt;&lt;3)|2 = 58 here and 26 there.
        /// </summary>
        private reqRecordNoviceProcessMsg _noviceProcess = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"noviceProcess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public reqRecordNoviceProcessMsg noviceProcess
        {
            get { return _noviceProcess; }
            set { _noviceProcess = value; }
        }
        private int _type;
        /// <summary>
        /// type is member 8, after noviceProcess. ResArmyPracticeInfoMsg.type has the same name but
        /// is a repeated list at member 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
    /// <summary>
    /// Response carrying only result. Because 0 is the default and is not written, a result of 0
    /// encodes as an empty zero-byte message, which reads back as a fresh instance with result 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResArmyPracticeMsg")]
    public class ResArmyPracticeMsg : global::ProtoBuf.IExtensible
    {
        public ResArmyPracticeMsg() { }
        private int _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
    /// <summary>
    /// Request with only playerId at member 1; a playerId of 0 yields an empty payload.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqArmyPracticeInfoMsg")]
    public class ReqArmyPracticeInfoMsg : global::ProtoBuf.IExtensible
    {
        public ReqArmyPracticeInfoMsg() { }
        private int _playerId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResArmyPracticeInfoMsg")]
    public class ResArmyPracticeInfoMsg : global::ProtoBuf.IExtensible
    {
        public ResArmyPracticeInfoMsg() { }

        /// <summary>
        /// Appends on read like ResArmysListMsg.armyList, with key 10 before each army.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ArmyInfoMsg> _armyInfoList = new global::System.Collections.Generic.List<ArmyInfoMsg>();
        [global::ProtoBuf.ProtoMember(1, Name = @"armyInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ArmyInfoMsg> armyInfoList
        {
            get { return _armyInfoList; }
        }

        private readonly global::System.Collections.Generic.List<int> _type = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// This is a repeated int without IsPacked, so each entry is written with its own key 16,
        /// from (2&lt;&lt;3)|0, before its varint; the list [1, 2] becomes the four bytes 16 1 16
        /// 2. Nothing in this class ties the list's length to armyInfoList, so the two lists may
        /// differ in count.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> type
        {
            get { return _type; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Pairs a trainId with its lv, both varints omitted when zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArmyTrainInfoMsg")]
    public class ArmyTrainInfoMsg : global::ProtoBuf.IExtensible
    {
        public ArmyTrainInfoMsg() { }

        private int _trainId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"trainId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int trainId
        {
            get { return _trainId; }
            set { _trainId = value; }
        }
        private int _lv;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"resArmyTrainListMsg")]
    public class resArmyTrainListMsg : global::ProtoBuf.IExtensible
    {
        public resArmyTrainListMsg() { }

        /// <summary>
        /// An entry whose trainId and lv are both 0 has an empty body but is still written as the
        /// two bytes 10 0, so it counts as an item when the list is read back.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ArmyTrainInfoMsg> _armyTrains = new global::System.Collections.Generic.List<ArmyTrainInfoMsg>();
        [global::ProtoBuf.ProtoMember(1, Name = @"armyTrains", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ArmyTrainInfoMsg> armyTrains
        {
            get { return _armyTrains; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Carries power, dps, attack and life with its own numbering. Here attack is a FixedSize float
    /// at member 3 and life is member 4, whereas ArmyInfoMsg.attack is an int at member 25 and its
    /// life is member 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"NextArmyBreakInfo")]
    public class NextArmyBreakInfo : global::ProtoBuf.IExtensible
    {
        public NextArmyBreakInfo() { }

        private int _power;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }

        private int _dps;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dps", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dps
        {
            get { return _dps; }
            set { _dps = value; }
        }
        
        /// <summary>
        /// As a float, attack here can hold fractional values that ArmyInfoMsg.attack cannot, and
        /// copying it into that int needs an explicit cast in C#.
        /// </summary>
        private float _attack;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float attack
        {
            get { return _attack; }
            set { _attack = value; }
        }

        private int _life;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int life
        {
            get { return _life; }
            set { _life = value; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
    /// <summary>
    /// Wraps a list of ArmyStateMsg, each written as a length-delimited item under key 10.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SyncArmyStateMsg")]
    public class SyncArmyStateMsg : global::ProtoBuf.IExtensible
    {
        public SyncArmyStateMsg() { }


        /// <summary>
        /// The getter has no setter, so the list object stays the same for the life of the
        /// instance, and reading into a reused message appends to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ArmyStateMsg> _armyStates = new global::System.Collections.Generic.List<ArmyStateMsg>();
        [global::ProtoBuf.ProtoMember(1, Name = @"armyStates", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ArmyStateMsg> armyStates { get { return _armyStates; } }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Request with a heroUids string at member 1 and an int groupNum at member 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"reqApplyMsg")]
    public class reqApplyMsg : global::ProtoBuf.IExtensible
    {
        public reqApplyMsg() { }

        /// <summary>
        /// Starts as string.Empty, matching DefaultValue(""). An empty string is therefore not
        /// written, and a missing field 1 reads back as empty rather than null. The string is sent
        /// as UTF-8 bytes with a length prefix, and this class places no rule on its contents.
        /// </summary>
        private string _heroUids = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"heroUids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string heroUids
        {
            get { return _heroUids; }
            set { _heroUids = value; }
        }

        private int _groupNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"groupNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int groupNum
        {
            get { return _groupNum; }
            set { _groupNum = value; }
        }


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
