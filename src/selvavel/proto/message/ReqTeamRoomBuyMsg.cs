/*
 * Request body that carries one int, num, as field 1. The setter only stores the value. Unknown
 * fields that arrive with it are held in extensionObject and re-emitted.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.ComponentModel;
    
    [Serializable, ProtoContract(Name=@"ReqTeamRoomBuyMsg")]
    public class ReqTeamRoomBuyMsg : IExtensible
    {
        
        private int _num;
        /// <summary>
        /// The key for tag 1 with varint wire type is the single byte 0x08, followed by the value;
        /// num = 0 writes nothing.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set
            {
                _num = value;
            }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
