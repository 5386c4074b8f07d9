/*
 * Protobuf-net contract with no data members: it serializes to zero bytes unless its extension
 * object holds unknown fields read earlier, which are then written back.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqReloadBattleBaseData")]
    public class ReqReloadBattleBaseData : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
