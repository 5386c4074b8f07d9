/*
 * Request body that lists the target player ids as a repeated int field. The list is created with
 * the object and only exposed through a getter, so callers fill it in place.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    using ProtoBuf.Meta;
    
    
    [Serializable, ProtoContract(Name=@"ReqTeamRoomInviteMsg")]
    public class ReqTeamRoomInviteMsg : IExtensible
    {
        
        private readonly List<int> _targetPlayerId = new List<int>();
        /// <summary>
        /// Not packed: each id is written with its own tag-1 key. Deserializing appends to the
        /// existing list, so merging into a used instance adds ids instead of replacing them.
        /// </summary>
        [ProtoMember(1, Name=@"targetPlayerId", DataFormat = DataFormat.TwosComplement)]
        public List<int> targetPlayerId
        {
            get { return _targetPlayerId; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
