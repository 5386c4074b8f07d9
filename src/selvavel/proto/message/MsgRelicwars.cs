/*
 * Defines protobuf-net message contracts whose class names pair up as Req and Res types, plus one
 * Sync type and a lowercase reqShowInfoMsg/resShowInfoMsg pair. Each class only stores values
 * behind properties whose ProtoMember tags fix the encoding; none contains logic. Scalars are
 * written only when they differ from their declared default. Lists are get-only and filled in
 * place. Every class keeps its own extensionObject so unknown fields survive a decode and
 * re-encode. No state is shared between instances, and no call order is required beyond filling
 * lists before serializing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace selvavel.proto.message
{
    /// <summary>
    /// Only the tag numbers on the members reach the wire; the Name values here and on each
    /// ProtoMember matter only for schema generation. Renaming a class or contract therefore leaves
    /// the encoded bytes unchanged.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SyncRelicwarsMsg")]
    public class SyncRelicwarsMsg : IExtensible
    {
        /// <summary>
        /// The list is created once and has no setter, so it is never null; protobuf-net adds
        /// decoded items to this same instance, so deserializing into an object that already holds
        /// items appends rather than replaces.
        /// </summary>
        private readonly List<RelicwarNodeSimpleInfoMsg> _infos = new List<RelicwarNodeSimpleInfoMsg>();
        /// <summary>
        /// Without IsPacked, each element is written as its own length-delimited field with tag 1;
        /// an empty list writes nothing, so a reader cannot tell an empty list from an absent one.
        /// </summary>
        [ProtoMember(1, DataFormat = DataFormat.Default, Name = @"infos")]
        public List<RelicwarNodeSimpleInfoMsg> infos
        {
            get { return _infos; }
        }

        /// <summary>
        /// Holds fields whose tags this contract does not declare, so data from a newer schema is
        /// kept across a decode and re-encode; it stays null until something asks for it with
        /// createIfMissing true.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Explicit IExtensible member called by protobuf-net; with createIfMissing false it can
        /// return null, with true it allocates the store on first use and caches it in
        /// extensionObject through the ref argument.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Carries a single tag-1 relicwarId, the same slot used by the battle-end, embattle,
    /// occupy-cancel, occupy-time and embattle-sure requests below.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ReqRelicwarNodeInfoMsg")]
    public class ReqRelicwarNodeInfoMsg : IExtensible
    {
        private int _relicwarId;
        /// <summary>
        /// With IsRequired false and a default of 0, a relicwarId of 0 is not written and decodes
        /// as 0; TwosComplement means a plain varint, so a negative id costs ten bytes on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"relicwarId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int relicwarId
        {
            get { return _relicwarId; }
            set { _relicwarId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    [Serializable, ProtoContract(Name=@"ResRelicwarNodeInfoMsg")]
    public class ResRelicwarNodeInfoMsg : IExtensible
    {
        /// <summary>
        /// Backing fields are grouped here, but only the ProtoMember tags below fix the encoding,
        /// so moving these declarations does not change the format.
        /// </summary>
        private long _battleTime;
        private int _isEmbattle;
        private RelicwarNodeInfoMsg _node;
        /// <summary>
        /// A 64-bit varint with the same skip-on-zero rule, so a battleTime of 0 and a missing one
        /// decode the same way.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"battleTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long battleTime
        {
            get { return _battleTime; }
            set { _battleTime = value; }
        }
        /// <summary>
        /// Attribute order does not matter to protobuf-net, and the Name string without @ is the
        /// same text; a value of 0 is omitted like the other int members.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = "isEmbattle", DataFormat = DataFormat.TwosComplement)]
        public int isEmbattle
        {
            get { return _isEmbattle; }
            set { _isEmbattle = value; }
        }

        /// <summary>
        /// Nested message written as a length-delimited sub-message; null writes nothing and a
        /// reader gets null back, so callers must check node before use.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"node", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public RelicwarNodeInfoMsg node
        {
            get { return _node; }
            set { _node = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Unlike the other requests here, type sits at tag 1 and relicwarId at tag 2, so code that
    /// reads these bytes by tag must not assume tag 1 is the id.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ReqRelicwarBattleMsg")]
    public class ReqRelicwarBattleMsg : IExtensible
    {
        private int _type;
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _relicwarId;
        [ProtoMember(2, IsRequired = false, Name=@"relicwarId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int relicwarId
        {
            get { return _relicwarId; }
            set { _relicwarId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    [Serializable, ProtoContract(Name=@"ResRelicwarBattleMsg")]
    public class ResRelicwarBattleMsg : IExtensible
    {
        /// <summary>
        /// type occupies tag 1 here as in ReqRelicwarBattleMsg; this class only stores the value
        /// and compares it with nothing.
        /// </summary>
        private int _type;
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// battleInfo and armybattleInfo share the type ResSingInstanceInfoMsg at tags 2 and 3;
        /// either, both or neither may be null after decoding, since an absent field and a null one
        /// look the same on the wire.
        /// </summary>
        private ResSingInstanceInfoMsg _battleInfo;
        [ProtoMember(2, IsRequired = false, Name=@"battleInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ResSingInstanceInfoMsg battleInfo
        {
            get { return _battleInfo; }
            set { _battleInfo = value; }
        }
        private ResSingInstanceInfoMsg _armybattleInfo;
        [ProtoMember(3, IsRequired = false, Name=@"armybattleInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ResSingInstanceInfoMsg armybattleInfo
        {
            get { return _armybattleInfo; }
            set { _armybattleInfo = value; }
        }
        /// <summary>
        /// Same node type as ResRelicwarNodeInfoMsg.node but at tag 4; tag numbers are scoped to
        /// each message, so the two never clash.
        /// </summary>
        private RelicwarNodeInfoMsg _relicwarNodeInfo;
        [ProtoMember(4, IsRequired = false, Name=@"relicwarNodeInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public RelicwarNodeInfoMsg relicwarNodeInfo
        {
            get { return _relicwarNodeInfo; }
            set { _relicwarNodeInfo = value; }
        }
        private int _isEmbattle;
        [ProtoMember(5, IsRequired = false, Name=@"isEmbattle", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int isEmbattle
        {
            get { return _isEmbattle; }
            set { _isEmbattle = value; }
        }
        /// <summary>
        /// Starting at string.Empty keeps the getter from returning null when tag 6 is absent; a
        /// value equal to the declared default is skipped on write.
        /// </summary>
        private string _armyName = string.Empty;
        [ProtoMember(6, IsRequired = false, Name=@"armyName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string armyName
        {
            get { return _armyName; }
            set { _armyName = value; }
        }
        /// <summary>
        /// Both power values are 32-bit ints at tags 7 and 8, so a value above Int32.MaxValue
        /// cannot be held here.
        /// </summary>
        private int _armyPower;
        [ProtoMember(7, IsRequired = false, Name=@"armyPower", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int armyPower
        {
            get { return _armyPower; }
            set { _armyPower = value; }
        }
        private int _selfPower;
        [ProtoMember(8, IsRequired = false, Name=@"selfPower", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int selfPower
        {
            get { return _selfPower; }
            set { _selfPower = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// relicwarId comes at tag 1 and type at tag 2, the reverse of ReqRelicwarBattleMsg; hurt is a
    /// string and sysTime a 64-bit value.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ReqRelicwarBattleEndMsg")]
    public class ReqRelicwarBattleEndMsg : IExtensible
    {
        private int _relicwarId;
        [ProtoMember(1, IsRequired = false, Name=@"relicwarId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int relicwarId
        {
            get { return _relicwarId; }
            set { _relicwarId = value; }
        }
        private int _type;
        [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// hurt travels as length-delimited UTF-8 text; this class does no conversion, so any
        /// numeric content must be formatted by the sender and parsed by the receiver.
        /// </summary>
        private string _hurt = string.Empty;
        [ProtoMember(3, IsRequired = false, Name=@"hurt", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string hurt
        {
            get { return _hurt; }
            set { _hurt = value; }
        }
        /// <summary>
        /// A sysTime of 0 is not written and reads back as 0, so zero cannot be told apart from an
        /// unset time.
        /// </summary>
        private long _sysTime;
        [ProtoMember(4, IsRequired = false, Name=@"sysTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long sysTime
        {
            get { return _sysTime; }
            set { _sysTime = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A separate contract from ReqRelicwarBattleEndMsg, so its tag 3 is decoded by its own member
    /// type regardless of what the request put there.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResRelicwarBattleEndMsg")]
    public class ResRelicwarBattleEndMsg : IExtensible
    {
        private int _type;
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _result;
        [ProtoMember(2, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Here hurt is an int varint at tag 3, whereas the request sends hurt as a string.
        /// </summary>
        private int _hurt;
        [ProtoMember(3, IsRequired = false, Name = @"hurt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hurt
        {
            get { return _hurt; }
            set { _hurt = value; }
        }
        /// <summary>
        /// Get-only list, so a sender reusing an instance must clear it first or earlier awards are
        /// sent again along with the new ones.
        /// </summary>
        private readonly List<AwardMsg> _awards = new List<AwardMsg>();
        [ProtoMember(4, DataFormat = DataFormat.Default, Name=@"awards")]
        public List<AwardMsg> awards
        {
            get { return _awards; }
        }
    
        private string _playerName = string.Empty;
        [ProtoMember(5, IsRequired = false, Name=@"playerName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }
        /// <summary>
        /// Node info moves to tag 6 in this message, after awards and playerName, instead of tag 4
        /// as in ResRelicwarBattleMsg.
        /// </summary>
        private RelicwarNodeInfoMsg _relicwarNodeInfo;
        [ProtoMember(6, IsRequired = false, Name=@"relicwarNodeInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public RelicwarNodeInfoMsg relicwarNodeInfo
        {
            get { return _relicwarNodeInfo; }
            set { _relicwarNodeInfo = value; }
        }
        /// <summary>
        /// isEmbattle is at tag 7 here, tag 5 in ResRelicwarBattleMsg and tag 2 in
        /// ResRelicwarNodeInfoMsg; code that copies it between messages must use each class's
        /// property, not a shared tag.
        /// </summary>
        private int _isEmbattle;
        [ProtoMember(7, IsRequired = false, Name=@"isEmbattle", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int isEmbattle
        {
            get { return _isEmbattle; }
            set { _isEmbattle = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Nothing in this class ties the lengths or positions of heroids, armyids and skillids
    /// together; each list is encoded and decoded on its own.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ReqRelicwarEmbattleMsg")]
    public class ReqRelicwarEmbattleMsg : IExtensible
    {
        private int _relicwarId;
        [ProtoMember(1, IsRequired = false, Name=@"relicwarId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int relicwarId
        {
            get { return _relicwarId; }
            set { _relicwarId = value; }
        }
        private readonly List<int> _heroids = new List<int>();
        /// <summary>
        /// Each id is written as its own tag-2 varint because IsPacked is not set; duplicates and
        /// order are kept exactly as added.
        /// </summary>
        [ProtoMember(2, DataFormat = DataFormat.TwosComplement, Name=@"heroids")]
        public List<int> heroids
        {
            get { return _heroids; }
        }
    
        /// <summary>
        /// Same encoding as heroids but under tag 3, so hero and army ids never mix on the wire
        /// even though both are ints.
        /// </summary>
        private readonly List<int> _armyids = new List<int>();
        [ProtoMember(3, DataFormat = DataFormat.TwosComplement, Name=@"armyids")]
        public List<int> armyids
        {
            get { return _armyids; }
        }
    
        /// <summary>
        /// Skill ids are strings, unlike the int hero and army ids; each one becomes its own tag-4
        /// length-delimited field.
        /// </summary>
        private readonly List<string> _skillids = new List<string>();
        [ProtoMember(4, DataFormat = DataFormat.Default, Name=@"skillids")]
        public List<string> skillids
        {
            get { return _skillids; }
        }
    
        /// <summary>
        /// Spelled embattletype here but embattleType in reqShowInfoMsg; code mapping between the
        /// two must use each spelling as it stands.
        /// </summary>
        private int _embattletype;
        [ProtoMember(5, IsRequired = false, Name=@"embattletype", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int embattletype
        {
            get { return _embattletype; }
            set { _embattletype = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// The skill list sits at tag 3 here, while the request carries it at tag 4.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResRelicwarEmbattleMsg")]
    public class ResRelicwarEmbattleMsg : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// power is a 32-bit int at tag 2; a value of 0 is omitted and reads back as 0.
        /// </summary>
        private int _power;
        [ProtoMember(2, IsRequired = false, Name=@"power", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }
        private readonly List<string> _skillids = new List<string>();
        [ProtoMember(3, DataFormat = DataFormat.Default, Name=@"skillids")]
        public List<string> skillids
        {
            get { return _skillids; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// ReqRelicwarNodeInfoMsg, this class, ReqRelicwarAddOccupyTimeMsg and
    /// ReqRelicwarEmbattleSureMsg share the same single-field shape, so equal relicwarId values
    /// encode to identical bytes; only the surrounding protocol tells them apart.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ReqRelicwarCannelOccupyMsg")]
    public class ReqRelicwarCannelOccupyMsg : IExtensible
    {
        private int _relicwarId;
        [ProtoMember(1, IsRequired = false, Name=@"relicwarId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int relicwarId
        {
            get { return _relicwarId; }
            set { _relicwarId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// result, awards and playerName come at tags 1 to 3; playerName sits at tag 3 here, tag 5 in
    /// ResRelicwarBattleEndMsg and tag 2 in ResRelicwarAddOccupyTimeMsg.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResRelicwarCannelOccupyMsg")]
    public class ResRelicwarCannelOccupyMsg : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Filled in place like the other award lists; an empty list and a missing one decode
        /// identically, both giving an empty list.
        /// </summary>
        private readonly List<AwardMsg> _awards = new List<AwardMsg>();
        [ProtoMember(2, DataFormat = DataFormat.Default, Name=@"awards")]
        public List<AwardMsg> awards
        {
            get { return _awards; }
        }
    
        private string _playerName = string.Empty;
        [ProtoMember(3, IsRequired = false, Name=@"playerName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Encodes exactly like ReqRelicwarCannelOccupyMsg for the same relicwarId.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ReqRelicwarAddOccupyTimeMsg")]
    public class ReqRelicwarAddOccupyTimeMsg : IExtensible
    {
        private int _relicwarId;
        [ProtoMember(1, IsRequired = false, Name=@"relicwarId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int relicwarId
        {
            get { return _relicwarId; }
            set { _relicwarId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Only result and playerName, at tags 1 and 2; an empty playerName is not written.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResRelicwarAddOccupyTimeMsg")]
    public class ResRelicwarAddOccupyTimeMsg : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private string _playerName = string.Empty;
        [ProtoMember(2, IsRequired = false, Name=@"playerName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Unlike the relicwar requests, this one carries playerId at tag 1 and type at tag 2, both
    /// plain int varints omitted when 0.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ReqRelicwarLotteryMsg")]
    public class ReqRelicwarLotteryMsg : IExtensible
    {
        private int _playerId;
        [ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private int _type;
        [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// type at tag 1 and an awards list at tag 2; the list is never null, even when the field is
    /// absent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResRelicwarLotteryMsg")]
    public class ResRelicwarLotteryMsg : IExtensible
    {
        private int _type;
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private readonly List<AwardMsg> _awards = new List<AwardMsg>();
        [ProtoMember(2, DataFormat = DataFormat.Default, Name=@"awards")]
        public List<AwardMsg> awards
        {
            get { return _awards; }
        }
    
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Same single relicwarId shape as the other id-only requests.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ReqRelicwarEmbattleSureMsg")]
    public class ReqRelicwarEmbattleSureMsg : IExtensible
    {
        private int _relicwarId;
        [ProtoMember(1, IsRequired = false, Name=@"relicwarId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int relicwarId
        {
            get { return _relicwarId; }
            set { _relicwarId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// relicwarId is returned at tag 2 as an ordinary field; nothing here forces it to equal the
    /// value in the request.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResRelicwarEmbattleSureMsg")]
    public class ResRelicwarEmbattleSureMsg : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _relicwarId;
        [ProtoMember(2, IsRequired = false, Name=@"relicwarId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int relicwarId
        {
            get { return _relicwarId; }
            set { _relicwarId = value; }
        }
        /// <summary>
        /// isEmbattle uses tag 3 here, another position from the other responses that carry it.
        /// </summary>
        private int _isEmbattle;
        [ProtoMember(3, IsRequired = false, Name=@"isEmbattle", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int isEmbattle
        {
            get { return _isEmbattle; }
            set { _isEmbattle = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The lowercase class and contract names are used as they stand; contract names affect only
    /// schema output, not the bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"reqShowInfoMsg")]
    public class reqShowInfoMsg : IExtensible
    {
        private int _playerId;
        [ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        /// <summary>
        /// A value of 0 is omitted and decodes as 0, so 0 cannot be sent as a distinct choice.
        /// </summary>
        private int _embattleType;
        [ProtoMember(2, IsRequired = false, Name = @"embattleType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int embattleType
        {
            get { return _embattleType; }
            set { _embattleType = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Five get-only lists fill tags 1 to 5 and four scalars fill tags 6 to 9; all lists start
    /// empty, so a reader can iterate any of them without a null check.
    /// </summary>
    [Serializable, ProtoContract(Name = @"resShowInfoMsg")]
    public class resShowInfoMsg : IExtensible
    {
        /// <summary>
        /// Each hero entry is a nested message written under tag 1, one field per element, in list
        /// order.
        /// </summary>
        private readonly List<ShowHeroMsg> _heros = new List<ShowHeroMsg>();
        [ProtoMember(1, DataFormat = DataFormat.Default, Name = @"heros")]
        public List<ShowHeroMsg> heros
        {
            get { return _heros; }
        }

        private readonly List<ShowArmyMsg> _armys = new List<ShowArmyMsg>();
        [ProtoMember(2, DataFormat = DataFormat.Default, Name = @"armys")]
        public List<ShowArmyMsg> armys
        {
            get { return _armys; }
        }

        private readonly List<ShowEquipMsg> _equips = new List<ShowEquipMsg>();
        [ProtoMember(3, DataFormat = DataFormat.Default, Name = @"equips")]
        public List<ShowEquipMsg> equips
        {
            get { return _equips; }
        }

        /// <summary>
        /// otcSkills and godEquips follow the same in-place rule, so decoding into a reused
        /// instance appends to whatever they already hold.
        /// </summary>
        private readonly List<ShowOtcSkillMsg> _otcSkills = new List<ShowOtcSkillMsg>();
        [ProtoMember(4, DataFormat = DataFormat.Default, Name = @"otcSkills")]
        public List<ShowOtcSkillMsg> otcSkills
        {
            get { return _otcSkills; }
        }

        private readonly List<ShowGodEquipMsg> _godEquips = new List<ShowGodEquipMsg>();
        [ProtoMember(5, DataFormat = DataFormat.Default, Name = @"godEquips")]
        public List<ShowGodEquipMsg> godEquips
        {
            get { return _godEquips; }
        }

        /// <summary>
        /// playerName, playerLv, playerVip and playerPower are each skipped on write when they
        /// equal their defaults, so a player at level 0 or power 0 sends no bytes for that field.
        /// </summary>
        private string _playerName = string.Empty;
        [ProtoMember(6, IsRequired = false, Name = @"playerName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }
        private int _playerLv;
        [ProtoMember(7, IsRequired = false, Name = @"playerLv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int playerLv
        {
            get { return _playerLv; }
            set { _playerLv = value; }
        }
        private int _playerVip;
        [ProtoMember(8, IsRequired = false, Name = @"playerVip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int playerVip
        {
            get { return _playerVip; }
            set { _playerVip = value; }
        }
        /// <summary>
        /// playerPower is a 32-bit int, so a value above Int32.MaxValue cannot be stored here.
        /// </summary>
        private int _playerPower;
        [ProtoMember(9, IsRequired = false, Name = @"playerPower", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int playerPower
        {
            get { return _playerPower; }
            set { _playerPower = value; }
        }

        /// <summary>
        /// Unknown tags above 9, or any tag this class lacks, are kept here and written back on
        /// re-encode.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
