/*
 * A name and value string pair serialized by protobuf-net and held as the optional config field of
 * turntableDataMsg.
 */
using System;
using ProtoBuf;

#pragma warning disable 1591

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"configDataMsg")]
    public partial class configDataMsg : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// name is tag 1 and value is tag 2, so both ends must keep that numbering for the pair to
        /// decode the right way round.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        /// <summary>
        /// Inside the setter, value is the implicit parameter, not this property, so _value = value
        /// stores the incoming string. Both tags hold text, and any typing of the value is done by
        /// the reader.
        /// </summary>
        private string _value = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }
}

#pragma warning restore 1591
