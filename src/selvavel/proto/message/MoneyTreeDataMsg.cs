/*
 * A flat protobuf record of five optional scalar fields, read and written by protobuf-net and
 * carried as the elements of the moneyTree list in ActivityBaseDataMsg. Each field's DefaultValue
 * matches its initializer. A field still holding its default is therefore left out of the output,
 * and a reader that finds it missing gets the same default back.
 */
using System;
using ProtoBuf;

#pragma warning disable 1591

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MoneyTreeDataMsg")]
    public partial class MoneyTreeDataMsg : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// TwosComplement writes the int as a plain varint: 300 takes two bytes, while a negative
        /// value such as -1 is sign-extended to ten bytes.
        /// </summary>
        private int _id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        
        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        /// <summary>
        /// investment uses the same varint encoding as id, and zero is not sent.
        /// </summary>
        private int _investment = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"investment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int investment
        {
            get { return _investment; }
            set { _investment = value; }
        }
        
        /// <summary>
        /// reward is free text whose format belongs to the code that builds and parses it, and this
        /// class does not check it.
        /// </summary>
        private string _reward = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        
        /// <summary>
        /// returnTime is an int like investment, so any time unit or epoch it uses is decided
        /// outside this record.
        /// </summary>
        private int _returnTime = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"returnTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int returnTime
        {
            get { return _returnTime; }
            set { _returnTime = value; }
        }
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }
}

#pragma warning restore 1591
