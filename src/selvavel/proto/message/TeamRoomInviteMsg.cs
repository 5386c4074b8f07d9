/*
 * Message that wraps a single optional TeamRoomMsg as field 1. Unknown fields are kept in
 * extensionObject so they survive a re-serialize.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.ComponentModel;
    
    [Serializable, ProtoContract(Name=@"TeamRoomInviteMsg")]
    public class TeamRoomInviteMsg : IExtensible
    {
        
        private TeamRoomMsg _roomInfo = default(TeamRoomMsg);
        /// <summary>
        /// Defaults to null and is skipped when null, so a receiver can get a TeamRoomInviteMsg
        /// whose roomInfo is null.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"roomInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(default(TeamRoomMsg))]
        public TeamRoomMsg roomInfo
        {
            get { return _roomInfo; }
            set { _roomInfo = value; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
