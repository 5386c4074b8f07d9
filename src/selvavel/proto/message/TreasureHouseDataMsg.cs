/*
 * A two-field protobuf record, an int id and a reward string, serialized by protobuf-net and
 * carried as the elements of ActivityBaseDataMsg's treasureHouse list.
 */
using System;
using ProtoBuf;

#pragma warning disable 1591

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TreasureHouseDataMsg")]
    public partial class TreasureHouseDataMsg : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// id defaults to zero, so an entry whose id is zero carries no tag 1 on the wire.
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
        /// reward is stored as text, and this class does not parse it.
        /// </summary>
        private string _reward = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Keeps fields from tags other than 1 and 2 so they survive re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
    }
}

#pragma warning restore 1591
