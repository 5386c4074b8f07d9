/*
 * A protobuf record nesting one optional configDataMsg under tag 1 and a repeated list of
 * rankawardDataMsg under tag 2. It is carried as ActivityBaseDataMsg's turntableAward field and
 * serialized by protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

#pragma warning disable 1591

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"turntableDataMsg")]
    public partial class turntableDataMsg : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// config defaults to null and stays null when tag 1 is absent, so readers must check it
        /// before using its name or value.
        /// </summary>
        private global::selvavel.proto.message.configDataMsg _config = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"config", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::selvavel.proto.message.configDataMsg config
        {
            get { return _config; }
            set { _config = value; }
        }
        
        /// <summary>
        /// The list is created with the object and has no setter, so decoding into an existing
        /// instance appends new rank entries to those already present.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.rankawardDataMsg> _rank = new global::System.Collections.Generic.List<global::selvavel.proto.message.rankawardDataMsg>();
        [global::ProtoBuf.ProtoMember(2, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.rankawardDataMsg> rank {
            get { return _rank; }
        }
  
        /// <summary>
        /// Keeps unrecognized tags so a round-trip through this record does not drop them.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }
}

#pragma warning restore 1591
