/*
 * Protobuf-net contract for the state of one fight object, made of five optional scalars: a long
 * actIds and the ints life, siteId, playerId and modelType. FightObjectStateMsg repeats it in
 * field 1. Each member equal to 0 is left off the wire, so an all-zero entry has an empty body and
 * reads back as all zeros.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerFightStateMsg")]
    public class PlayerFightStateMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds a single long, whereas PlayerFightObjectInfoIdMsg.actIds is a list of them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"actIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long actIds
        {
            get { return _actIds; }
            set { _actIds = value; }
        }
        private long _actIds;
		
        /// <summary>
        /// A life of 0 is not written and reads back as 0, the same as when it is absent; a
        /// negative life takes ten bytes as TwosComplement.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int life
        {
            get { return _life; }
            set { _life = value; }
        }
        private int _life;
		
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"siteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int siteId
        {
            get { return _siteId; }
            set { _siteId = value; }
        }
        private int _siteId;
		
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private int _playerId;
		
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"modelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int modelType
        {
            get { return _modelType; }
            set { _modelType = value; }
        }
        private int _modelType;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
