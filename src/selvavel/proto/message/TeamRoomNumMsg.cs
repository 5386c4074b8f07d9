/*
 * Message with two int counts, num and buyNum, tagged 1 and 2. Both use varint encoding and are
 * omitted when zero. Unknown fields are retained in extensionObject.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.ComponentModel;
    
    [Serializable, ProtoContract(Name=@"TeamRoomNumMsg")]
    public class TeamRoomNumMsg : IExtensible
    {
        
        private int _num;
        /// <summary>
        /// With num = 0, nothing is written for tag 1; num = 5 writes the two bytes 0x08 0x05.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        
        private int _buyNum;
        /// <summary>
        /// Key byte 0x10, from (2 &lt;&lt; 3) | 0; a negative buyNum would take ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"buyNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int buyNum
        {
            get { return _buyNum; }
            set { _buyNum = value; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
