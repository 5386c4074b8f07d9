/*
 * Protobuf-net contract naming one player's fight objects: an int siteId and playerId plus a
 * repeated list of long actIds. ReqPlayerFightObjectInfoMsg carries a list of these.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerFightObjectInfoIdMsg")]
    public class PlayerFightObjectInfoIdMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// siteId and playerId are skipped on write when they are 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"siteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int siteId
        {
            get { return _siteId; }
            set { _siteId = value; }
        }
        private int _siteId;
		
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private int _playerId;
        /// <summary>
        /// The list is not packed, so each id is written as its own field-3 entry (tag 0x18 and a
        /// varint); an empty list writes nothing, and reading appends into this same list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _actIds = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(3, Name = @"actIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> actIds
        {
            get { return _actIds; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
