/*
 * Request body that holds one playerId in protobuf field 1. The setter only stores the value.
 * Extra fields the class does not declare are parked in extensionObject and kept across a
 * re-serialize.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.ComponentModel;
    
    [Serializable, ProtoContract(Name=@"ReqTeamRoomInviteListMsg")]
    public class ReqTeamRoomInviteListMsg : IExtensible
    {
        
        private int _playerId;
        /// <summary>
        /// Encoded as a varint, so a negative id costs ten bytes; an id of 0 is omitted as the
        /// default.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int playerId
        {
            get { return _playerId; }
            set {
                _playerId = value;
                }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
