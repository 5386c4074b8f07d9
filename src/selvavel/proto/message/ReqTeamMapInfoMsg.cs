/*
 * Request body that names a player by int playerId in protobuf field 1. Any unrecognised fields
 * are stored in extensionObject and are written out again when the object is serialized.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.ComponentModel;
    
    [Serializable, ProtoContract(Name=@"ReqTeamMapInfoMsg")]
    public class ReqTeamMapInfoMsg : IExtensible
    {
        
        private int _playerId;
        /// <summary>
        /// A playerId of 0 equals the declared default, so it is not written and the reader cannot
        /// tell it from a missing field.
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
