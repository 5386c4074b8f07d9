/*
 * Request body that carries one int count, num, as protobuf field 1. Unknown incoming fields are
 * kept in extensionObject and survive a round trip.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.ComponentModel;
    
    [Serializable, ProtoContract(Name=@"ReqTeamBuyMsg")]
    public class ReqTeamBuyMsg : IExtensible
    {
        
        private int _num;
        /// <summary>
        /// With varint encoding, num = 300 takes two bytes and a negative value takes ten; zero is
        /// left off the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
