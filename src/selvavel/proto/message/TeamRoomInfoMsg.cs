/*
 * Message that describes a team room: an optional nested TeamRoomMsg as field 1 and a repeated
 * list of TeamMenberMsg as field 2. roomInfo is null until it is set or read from the wire. The
 * member list exists from construction and is filled in place.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.ComponentModel;
    
    [Serializable, ProtoContract(Name=@"TeamRoomInfoMsg")]
    public class TeamRoomInfoMsg : IExtensible
    {
        
        private TeamRoomMsg _roomInfo = default(TeamRoomMsg);
        /// <summary>
        /// When roomInfo is null, no tag-1 bytes are written and the receiver gets null.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"roomInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(default(TeamRoomMsg))]
        public TeamRoomMsg roomInfo
        {
            get { return _roomInfo; }
            set { _roomInfo = value; }
        }
        
        private readonly List<TeamMenberMsg> _menbers = new List<TeamMenberMsg>();
        /// <summary>
        /// One length-prefixed entry per member; deserializing into a list that already holds
        /// members adds to it.
        /// </summary>
        [ProtoMember(2, Name=@"menbers", DataFormat = DataFormat.Default)]
        public List<TeamMenberMsg> menbers
        {
            get { return _menbers; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
