/*
 * Message that describes one team member: a playerId, a name and a gangName, plus int job, level,
 * vip, fight and online. The fields are tagged 1 to 8. Strings default to string.Empty and ints to
 * zero, and any field that holds its default is not written. Each tag is below 16, so every field
 * key is a single byte.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.ComponentModel;
    
    [Serializable, ProtoContract(Name=@"TeamMenberMsg")]
    public class TeamMenberMsg : IExtensible
    {
        
        private int _playerId;
        /// <summary>
        /// A playerId of 0 is skipped like any other default.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        
        private string _name = string.Empty;
        /// <summary>
        /// A length-prefixed UTF-8 string with key 0x12, from (2 &lt;&lt; 3) | 2; an empty name is
        /// omitted, and the reader then keeps string.Empty.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        private int _job;
        [ProtoMember(3, IsRequired = false, Name=@"job", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
        
        private string _gangName = string.Empty;
        /// <summary>
        /// Same encoding as name under tag 4; an empty gangName is not written.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"gangName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string gangName
        {
            get { return _gangName; }
            set { _gangName = value; }
        }
        
        private int _level;
        [ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        
        private int _vip;
        [ProtoMember(6, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        
        private int _fight;
        /// <summary>
        /// A varint int: fight = 150000 takes three bytes, and a negative value takes ten.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name=@"fight", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        
        private int _online;
        /// <summary>
        /// A plain int, not a bool; 0 is omitted, so an unset field and 0 look the same to the
        /// receiver.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name=@"online", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int online
        {
            get { return _online; }
            set { _online = value; }
        }
        
        private IExtension extensionObject;
        /// <summary>
        /// Unknown fields from a newer sender are held here and written back out on re-serialize.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
