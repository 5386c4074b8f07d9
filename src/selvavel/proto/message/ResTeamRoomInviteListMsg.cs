/*
 * Response body that holds a repeated list of InviteInfoMsg entries in field 1. The list cannot be
 * replaced, only filled.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    using ProtoBuf.Meta;
    
    
    [Serializable, ProtoContract(Name=@"ResTeamRoomInviteListMsg")]
    public class ResTeamRoomInviteListMsg : IExtensible
    {
        
        private readonly List<InviteInfoMsg> _invite = new List<InviteInfoMsg>();
        /// <summary>
        /// One length-prefixed sub-message per entry; an empty list writes nothing, and the
        /// receiver then sees an empty list, not null.
        /// </summary>
        [ProtoMember(1, Name=@"invite", DataFormat = DataFormat.Default)]
        public List<InviteInfoMsg> invite
        {
            get { return _invite; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
