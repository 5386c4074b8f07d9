/*
 * Request body that carries a single int, mUid, as protobuf field 1 with varint encoding. Fields
 * on the wire that the class does not know are kept in extensionObject, so they are written back
 * out when the object is re-serialized.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.ComponentModel;
    
    [Serializable, ProtoContract(Name=@"ReqTeamBattleMsg")]
    public class ReqTeamBattleMsg : IExtensible
    {
        
        private int _mUid;
        /// <summary>
        /// A zero mUid matches the DefaultValue and is not written at all, so the receiver reads
        /// zero either way.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"mUid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mUid
        {
            get { return _mUid; }
            set { _mUid = value; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
