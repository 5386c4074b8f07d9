/*
 * Message that describes a team map: six int settings, a long overTime, and two repeated lists of
 * TeamMonsterInfoMsg and TeamHurtMsg. Members are declared in the order 1–6, 9, 10, 7, 8, but
 * protobuf-net matches fields by tag number. Moving a declaration therefore changes nothing on the
 * wire, while changing a tag breaks compatibility with the other end. Scalars equal to their
 * default are omitted, and the two lists are filled in place because they have no setters.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.ComponentModel;
    
    [Serializable, ProtoContract(Name=@"TeamMapInfoMsg")]
    public class TeamMapInfoMsg : IExtensible
    {
        
        private int _roomId;
        /// <summary>
        /// Tag numbers below 16 keep each field key to one byte; tag 1 with varint type is 0x08.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int roomId
        {
            get { return _roomId; }
            set { _roomId = value; }
        }
        
        private int _mapTypeId;
        [ProtoMember(2, IsRequired = false, Name=@"mapTypeId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mapTypeId
        {
            get { return _mapTypeId; }
            set { _mapTypeId = value; }
        }
        
        private int _mapLevel;
        [ProtoMember(3, IsRequired = false, Name=@"mapLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mapLevel
        {
            get { return _mapLevel; }
            set { _mapLevel = value; }
        }
        
        private int _mapDiffId;
        [ProtoMember(4, IsRequired = false, Name=@"mapDiffId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mapDiffId
        {
            get { return _mapDiffId; }
            set { _mapDiffId = value; }
        }
        
        private int _menberNum;
        /// <summary>
        /// Like the other int fields, a menberNum of 0 is not sent and reads back as 0.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name=@"menberNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int menberNum
        {
            get { return _menberNum; }
            set { _menberNum = value; }
        }
        
        private int _round;
        [ProtoMember(6, IsRequired = false, Name=@"round", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int round
        {
            get { return _round; }
            set { _round = value; }
        }
        
        private readonly List<TeamMonsterInfoMsg> _monster = new List<TeamMonsterInfoMsg>();
        /// <summary>
        /// Each monster is a length-prefixed sub-message with key byte 0x4A, which is (9 &lt;&lt;
        /// 3) | 2. Reading appends to this list.
        /// </summary>
        [ProtoMember(9, Name=@"monster", DataFormat = DataFormat.Default)]
        public List<TeamMonsterInfoMsg> monster
        {
            get { return _monster; }
        }
        
        private readonly List<TeamHurtMsg> _hurts = new List<TeamHurtMsg>();
        /// <summary>
        /// Key byte 0x52, from (10 &lt;&lt; 3) | 2. As with monster, an empty list is not written
        /// and comes back empty, not null.
        /// </summary>
        [ProtoMember(10, Name=@"hurts", DataFormat = DataFormat.Default)]
        public List<TeamHurtMsg> hurts
        {
            get { return _hurts; }
        }
        
        private long _overTime;
        /// <summary>
        /// Tag 7 is declared after tags 9 and 10, but the tag number is what the reader uses. As a
        /// long varint, a negative value takes ten bytes.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name=@"overTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long overTime
        {
            get { return _overTime; }
            set { _overTime = value; }
        }
        
        private int _runNum;
        /// <summary>
        /// Tag 8 completes the 1–10 range.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name=@"runNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int runNum
        {
            get { return _runNum; }
            set { _runNum = value; }
        }
        
        private IExtension extensionObject;
        /// <summary>
        /// Fields with tags this class does not declare end up here instead of being dropped.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
