/*
 * Message that carries the state of a room: roomId, round and state as ints, tagged 1 to 3. Each
 * field is a varint that is left off the wire when it is zero. Any other fields that arrive are
 * stored in extensionObject and written back out on the next serialize.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.ComponentModel;
    
    [Serializable, ProtoContract(Name=@"TeamRoomStateMsg")]
    public class TeamRoomStateMsg : IExtensible
    {
        
        private int _roomId;
        /// <summary>
        /// roomId = 0 is not sent, so the receiver cannot tell it from an absent roomId.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int roomId
        {
            get { return _roomId; }
            set { _roomId = value; }
        }
        
        private int _round;
        /// <summary>
        /// round = 3 is written as 0x10 0x03: the key for tag 2 with varint type, then the value.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"round", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int round
        {
            get { return _round; }
            set { _round = value; }
        }
        
        private int _state;
        /// <summary>
        /// state is a plain int with no range checks in this class; any int, negative ones
        /// included, is stored and encoded.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
