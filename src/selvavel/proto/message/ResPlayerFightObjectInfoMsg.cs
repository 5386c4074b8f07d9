/*
 * Protobuf-net contract with three repeated lists of PlayerFightObjectInfoMsg under fields 1, 2
 * and 3: playerFightObjectInfo, armyFightObjectInfo and wallFightObjectInfo. The lists share one
 * element type, so an entry's field number alone decides which list it lands in. Each list starts
 * empty, and reading appends into it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResPlayerFightObjectInfoMsg")]
    public class ResPlayerFightObjectInfoMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 0x0A; two entries give two separate field-1 records, kept in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PlayerFightObjectInfoMsg> _playerFightObjectInfo = new global::System.Collections.Generic.List<PlayerFightObjectInfoMsg>();
        [global::ProtoBuf.ProtoMember(1, Name = @"playerFightObjectInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerFightObjectInfoMsg> playerFightObjectInfo
        {
            get { return _playerFightObjectInfo; }
        }

        /// <summary>
        /// Tag 0x12, from (2 &lt;&lt; 3) | 2 = 18.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PlayerFightObjectInfoMsg> _armyFightObjectInfo = new global::System.Collections.Generic.List<PlayerFightObjectInfoMsg>();
        [global::ProtoBuf.ProtoMember(2, Name = @"armyFightObjectInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerFightObjectInfoMsg> armyFightObjectInfo
        {
            get { return _armyFightObjectInfo; }
        }

        /// <summary>
        /// Tag 0x1A; an empty list writes nothing, and the reader then leaves it empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PlayerFightObjectInfoMsg> _wallFightObjectInfo = new global::System.Collections.Generic.List<PlayerFightObjectInfoMsg>();
        [global::ProtoBuf.ProtoMember(3, Name = @"wallFightObjectInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerFightObjectInfoMsg> wallFightObjectInfo
        {
            get { return _wallFightObjectInfo; }
        }
		
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
