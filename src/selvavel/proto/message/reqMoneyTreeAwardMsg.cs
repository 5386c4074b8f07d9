/*
 * A request record of two int fields serialized by protobuf-net. Unlike ReqTreasureHouseMsg, it
 * adds buyPosition at tag 2 alongside receiveType at tag 1.
 */
using System;
using ProtoBuf;

#pragma warning disable 1591

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqMoneyTreeAwardMsg")]
    public partial class reqMoneyTreeAwardMsg : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// Both ints use plain varints and default to zero, so a request that leaves both at zero
        /// sends an empty message body.
        /// </summary>
        private int _receiveType = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"receiveType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int receiveType
        {
            get { return _receiveType; }
            set { _receiveType = value; }
        }
        
        /// <summary>
        /// Under TwosComplement a negative buyPosition costs ten bytes, while values 0 to 127 fit
        /// in one.
        /// </summary>
        private int _buyPosition = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buyPosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buyPosition
        {
            get { return _buyPosition; }
            set { _buyPosition = value; }
        }
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }
}

#pragma warning restore 1591
