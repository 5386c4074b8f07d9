/*
 * A five-field protobuf record serialized by protobuf-net: an int id under tag 1 and four strings
 * under tags 2 to 5. All five fields are optional and start at their declared defaults, which
 * protobuf-net omits when writing. Unknown tags from a peer are kept through the extension object.
 */
using System;
using ProtoBuf;

#pragma warning disable 1591

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"awardDataMsg")]
    public partial class awardDataMsg : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// id is the only numeric field and is written as a plain varint, so a negative id costs
        /// ten bytes.
        /// </summary>
        private int _id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        
        /// <summary>
        /// type, itemId, pro and num are all strings on the wire, so protobuf-net applies no range
        /// or format checks to them and any conversion is up to the code that reads the message.
        /// </summary>
        private string _type = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        
        private string _itemId = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        
        private string _pro = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pro", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string pro
        {
            get { return _pro; }
            set { _pro = value; }
        }
        
        /// <summary>
        /// num takes tag 5. Being a string, a value like "12" is sent as two UTF-8 bytes after a
        /// length prefix rather than as a varint.
        /// </summary>
        private string _num = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string num
        {
            get { return _num; }
            set { _num = value; }
        }
  
        /// <summary>
        /// Unrecognized tags are stored through this hook and written back unchanged on the next
        /// serialization.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }
}

#pragma warning restore 1591
