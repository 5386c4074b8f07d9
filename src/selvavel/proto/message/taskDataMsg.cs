/*
 * A protobuf record of an int id and six string fields, read and written by protobuf-net and used
 * as the element type of ActivityBaseDataMsg's holidayAward and exchangeAward lists. The strings
 * come in pairs under tags 2 to 7: demand and dailyDemand, removeResource and removeItem,
 * awardResource and awardItem. Each field is optional and starts at the default named in its
 * DefaultValue attribute, so untouched fields are not written.
 */
using System;
using ProtoBuf;

#pragma warning disable 1591

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"taskDataMsg")]
    public partial class taskDataMsg : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// id is a plain varint, and zero is not written, so a task with id zero cannot be told
        /// apart from one that has no id.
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
        /// demand and dailyDemand are stored as text. This class neither parses nor validates them,
        /// so their format is fixed only by the code on each end.
        /// </summary>
        private string _demand = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"demand", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string demand
        {
            get { return _demand; }
            set { _demand = value; }
        }
        
        private string _dailyDemand = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dailyDemand", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string dailyDemand
        {
            get { return _dailyDemand; }
            set { _dailyDemand = value; }
        }
        
        /// <summary>
        /// removeResource and removeItem at tags 4 and 5 sit beside awardResource and awardItem at
        /// 6 and 7, and the tag numbers, not the order of declaration, tie each value to its field
        /// on the wire.
        /// </summary>
        private string _removeResource = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"removeResource", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string removeResource
        {
            get { return _removeResource; }
            set { _removeResource = value; }
        }
        
        private string _removeItem = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"removeItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string removeItem
        {
            get { return _removeItem; }
            set { _removeItem = value; }
        }
        
        private string _awardResource = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"awardResource", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string awardResource
        {
            get { return _awardResource; }
            set { _awardResource = value; }
        }
        
        private string _awardItem = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"awardItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string awardItem
        {
            get { return _awardItem; }
            set { _awardItem = value; }
        }
  
        /// <summary>
        /// Unknown tags from a peer with more fields are stored here and written back on the next
        /// serialization.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }
}

#pragma warning restore 1591
