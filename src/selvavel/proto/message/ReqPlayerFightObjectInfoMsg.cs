/*
 * Protobuf-net contract whose only member is a repeated list of PlayerFightObjectInfoIdMsg
 * entries, so an empty list serializes to zero bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqPlayerFightObjectInfoMsg")]
    public class ReqPlayerFightObjectInfoMsg : global::ProtoBuf.IExtensible
     {
        /// <summary>
        /// Each entry is a length-delimited field-1 record (tag 0x0A); deserialization appends into
        /// this list because it has no setter.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PlayerFightObjectInfoIdMsg> _fightObjectIdInfos = new global::System.Collections.Generic.List<PlayerFightObjectInfoIdMsg>();
        [global::ProtoBuf.ProtoMember(1, Name = @"fightObjectIdInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerFightObjectInfoIdMsg> fightObjectIdInfos
        {
            get { return _fightObjectIdInfos; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
