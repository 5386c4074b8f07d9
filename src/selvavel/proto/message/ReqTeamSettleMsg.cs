/*
 * Request body with four optional fields: mUid, a hurt string, a long sysTime and an int type,
 * tagged 1 to 4. Each field whose value equals its declared default is left out of the output.
 * Unrecognised fields are retained in extensionObject.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.ComponentModel;
    
    [Serializable, ProtoContract(Name=@"ReqTeamSettleMsg")]
    public class ReqTeamSettleMsg : IExtensible
    {
        
        private int _mUid;
        [ProtoMember(1, IsRequired = false, Name=@"mUid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mUid
        {
            get { return _mUid; }
            set { _mUid = value; }
        }
        
        private string _hurt = string.Empty;
        /// <summary>
        /// Written as a length-prefixed UTF-8 string under tag 2; an empty string matches the
        /// default and is not sent, and the reader then gets string.Empty from the field
        /// initializer.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"hurt", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string hurt
        {
            get { return _hurt; }
            set { _hurt = value; }
        }
        
        private long _sysTime;
        /// <summary>
        /// A long varint: a value up to 127 fits in one byte, and a negative value takes ten.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"sysTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long sysTime
        {
            get { return _sysTime; }
            set { _sysTime = value; }
        }
        
        private int _type;
        /// <summary>
        /// A type of 0 is not sent, so the receiver cannot tell 0 from an absent field.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
