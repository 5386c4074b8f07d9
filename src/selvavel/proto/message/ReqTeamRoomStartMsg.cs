/*
 * Request body that holds one playerId as protobuf field 1. Unknown fields are kept in
 * extensionObject so that a re-serialized message still carries them.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.ComponentModel;
    
    [Serializable, ProtoContract(Name=@"ReqTeamRoomStartMsg")]
    public class ReqTeamRoomStartMsg : IExtensible
    {
        
        private int _playerId;
        /// <summary>
        /// Zero is the declared default and is skipped on write; negative ids take ten bytes as a
        /// varint.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
