/*
 * Protobuf-net contract that batches fight states: field 1 repeats PlayerFightStateMsg entries and
 * field 2 carries an int syncCount. The list is created once and exposed only through a getter, so
 * deserialization adds decoded entries to that same list instead of replacing it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightObjectStateMsg")]
    public class FightObjectStateMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Deserializing into an instance that already holds entries appends the new ones after
        /// them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PlayerFightStateMsg> _playerFightObjectState = new global::System.Collections.Generic.List<PlayerFightStateMsg>();
        [global::ProtoBuf.ProtoMember(1, Name = @"playerFightObjectState", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerFightStateMsg> playerFightObjectState
        {
            get { return _playerFightObjectState; }
        }

        /// <summary>
        /// A syncCount of 0 equals the DefaultValue and is not written, so a reader cannot tell 0
        /// from absent; 300 goes out as 0x10 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"syncCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int syncCount
        {
            get { return _syncCount; }
            set { _syncCount = value; }
        }
        private int _syncCount;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
