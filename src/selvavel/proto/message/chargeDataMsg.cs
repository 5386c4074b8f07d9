/*
 * A protobuf record of an int id and four string fields, used as the element type of four of
 * ActivityBaseDataMsg's lists: dailyCharge, consumeAward, chargeAward and onlineAward.
 * protobuf-net reads and writes it by tag number, and any fields it does not recognize are kept in
 * the extension object.
 */
using System;
using ProtoBuf;

#pragma warning disable 1591

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"chargeDataMsg")]
    public partial class chargeDataMsg : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// id is the only numeric field and uses the plain varint form.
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
        /// diamond and money are strings here rather than numbers, so they get no varint encoding
        /// and the reader must convert them. ResMoneyTreeAwardMsg declares its diamond as an int
        /// instead.
        /// </summary>
        private string _diamond = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }
        
        private string _money = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string money
        {
            get { return _money; }
            set { _money = value; }
        }
        
        /// <summary>
        /// item and equip at tags 4 and 5 are plain text, and leaving either at its initial value
        /// omits it from the output.
        /// </summary>
        private string _item = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string item
        {
            get { return _item; }
            set { _item = value; }
        }
        
        private string _equip = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string equip
        {
            get { return _equip; }
            set { _equip = value; }
        }
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }
}

#pragma warning restore 1591
