/*
 * A protobuf record of ten optional fields (eight strings, one long and one int) that protobuf-net
 * reads and writes under tags 1 to 10. None of the fields is repeated or nested, so the message is
 * described entirely by its scalars. Every field starts at the value named in its DefaultValue
 * attribute, which lets protobuf-net leave unchanged fields out of the output and restore the same
 * values when reading.
 */
using System;
using ProtoBuf;

#pragma warning disable 1591

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMoneyTreeAwardMsg")]
    public partial class ResMoneyTreeAwardMsg : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// sign is carried as opaque text, and nothing in this class derives or checks it.
        /// </summary>
        private string _sign = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sign
        {
            get { return _sign; }
            set { _sign = value; }
        }
        
        /// <summary>
        /// time travels as a string while endTime at tag 3 is a long, so the two are encoded
        /// differently and any parsing of time is up to the receiver.
        /// </summary>
        private string _time = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string time
        {
            get { return _time; }
            set { _time = value; }
        }
        
        /// <summary>
        /// A long written with TwosComplement is a varint of up to ten bytes. A value below 128
        /// fits in one byte, and a negative one always takes ten.
        /// </summary>
        private long _endTime = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        
        /// <summary>
        /// diamond is an int here, whereas chargeDataMsg declares a field of the same name as a
        /// string, so values cannot be copied between them without conversion.
        /// </summary>
        private int _diamond = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }
        
        /// <summary>
        /// tree1 to tree5 take consecutive tags 5 to 9. Reordering the properties is harmless, but
        /// renumbering them changes which field old payloads land in.
        /// </summary>
        private string _tree1 = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"tree1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string tree1
        {
            get { return _tree1; }
            set { _tree1 = value; }
        }
        
        private string _tree2 = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tree2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string tree2
        {
            get { return _tree2; }
            set { _tree2 = value; }
        }
        
        private string _tree3 = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"tree3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string tree3
        {
            get { return _tree3; }
            set { _tree3 = value; }
        }
        
        private string _tree4 = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"tree4", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string tree4
        {
            get { return _tree4; }
            set { _tree4 = value; }
        }
        
        private string _tree5 = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"tree5", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string tree5
        {
            get { return _tree5; }
            set { _tree5 = value; }
        }
        
        /// <summary>
        /// treeName at tag 10 is the last field, so a new field needs tag 11 or above.
        /// </summary>
        private string _treeName = "";
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"treeName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string treeName
        {
            get { return _treeName; }
            set { _treeName = value; }
        }
  
        /// <summary>
        /// Gives protobuf-net storage for tags it does not recognize, so a payload with extra
        /// fields keeps them across a read and a write.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }
}

#pragma warning restore 1591
