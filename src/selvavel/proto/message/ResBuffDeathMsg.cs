/*
 * Protobuf-net contract with four optional scalars: a long modelUid and the ints modelPlayerId,
 * siteId and rebirthHp. All use TwosComplement varints and are skipped when 0.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResBuffDeathMsg")]
    public class ResBuffDeathMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A long, unlike the int player and site ids, so it keeps its full 64-bit range on the
        /// wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"modelUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long modelUid
        {
            get { return _modelUid; }
            set { _modelUid = value; }
        }
        private long _modelUid;
		
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"modelPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int modelPlayerId
        {
            get { return _modelPlayerId; }
            set { _modelPlayerId = value; }
        }
        private int _modelPlayerId;
		
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"siteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int siteId
        {
            get { return _siteId; }
            set { _siteId = value; }
        }
        private int _siteId;
		
        /// <summary>
        /// A rebirthHp of 0 is not sent, so a reader sees the same 0 whether it was set or left
        /// out; 1000 encodes as 0x20 0xE8 0x07.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"rebirthHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rebirthHp
        {
            get { return _rebirthHp; }
            set { _rebirthHp = value; }
        }
        private int _rebirthHp;
        /// <summary>
        /// Null until protobuf-net finds an unrecognized field or the explicit IExtensible member
        /// is called with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
