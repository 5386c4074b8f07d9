/*
 * Message that describes one monster: mUid, mId, state, life, a long runTime, a repeated list of
 * joinPlayers ids, pos, and an optional nested TeamHurtMsg. Tags run 1 to 7 and then jump to 10.
 * Tags 8 and 9 are not declared, so fields that arrive with those numbers go into extensionObject
 * instead of a property. The nested hurt starts as null and stays null when tag 10 is absent.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.ComponentModel;
    
    [Serializable, ProtoContract(Name=@"TeamMonsterInfoMsg")]
    public class TeamMonsterInfoMsg : IExtensible
    {
        
        private int _mUid;
        /// <summary>
        /// Each int below is a varint that is skipped when it is zero, so life = 0 and a missing
        /// life read back the same.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"mUid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mUid
        {
            get { return _mUid; }
            set { _mUid = value; }
        }
        
        private int _mId;
        [ProtoMember(2, IsRequired = false, Name=@"mId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mId
        {
            get { return _mId; }
            set { _mId = value; }
        }
        
        private int _state;
        [ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        
        private int _life;
        [ProtoMember(4, IsRequired = false, Name=@"life", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int life
        {
            get { return _life; }
            set { _life = value; }
        }
        
        private long _runTime;
        /// <summary>
        /// Long varint: runTime = 1000 takes two bytes; a negative value takes ten.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name=@"runTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long runTime
        {
            get { return _runTime; }
            set { _runTime = value; }
        }
        
        private readonly List<int> _joinPlayers = new List<int>();
        /// <summary>
        /// Not packed: each id gets its own key byte 0x30, from (6 &lt;&lt; 3) | 0. Reading appends
        /// to the list, which has no setter.
        /// </summary>
        [ProtoMember(6, Name=@"joinPlayers", DataFormat = DataFormat.TwosComplement)]
        public List<int> joinPlayers
        {
            get { return _joinPlayers; }
        }
        
        private int _pos;
        [ProtoMember(7, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        
        private TeamHurtMsg _hurt = default(TeamHurtMsg);
        /// <summary>
        /// A length-prefixed sub-message under tag 10, key 0x52; null is the default and is not
        /// written, so readers must null-check hurt.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name=@"hurt", DataFormat = DataFormat.Default)]
        [DefaultValue(default(TeamHurtMsg))]
        public TeamHurtMsg hurt
        {
            get { return _hurt; }
            set { _hurt = value; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
