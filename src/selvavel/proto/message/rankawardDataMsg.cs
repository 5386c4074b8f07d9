/*
 * A three-field protobuf record, an int id and two reward strings, serialized by protobuf-net and
 * carried as the elements of turntableDataMsg's rank list.
 */
using System;
using ProtoBuf;

#pragma warning disable 1591

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rankawardDataMsg")]
    public partial class rankawardDataMsg : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// id at tag 1 defaults to zero, and a zero id is omitted from the output.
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
        /// itemAward and equipAward are separate text fields under tags 2 and 3. Swapping their tag
        /// numbers would exchange the two values for any peer still using the old numbering.
        /// </summary>
        private string _itemAward = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string itemAward
        {
            get { return _itemAward; }
            set { _itemAward = value; }
        }
        
        private string _equipAward = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"equipAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string equipAward
        {
            get { return _equipAward; }
            set { _equipAward = value; }
        }
  
        /// <summary>
        /// Stores any tags beyond 1 to 3 so they are written back on re-serialization.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }
}

#pragma warning restore 1591
