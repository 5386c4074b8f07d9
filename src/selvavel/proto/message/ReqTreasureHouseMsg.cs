/*
 * A one-field request record that protobuf-net serializes: an int under tag 1, with any unknown
 * tags received kept through the extension object.
 */
using System;
using ProtoBuf;

#pragma warning disable 1591

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqTreasureHouseMsg")]
    public partial class ReqTreasureHouseMsg : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// Left at zero, receiveType is omitted from the output entirely, so the receiver cannot
        /// tell an explicit zero from an unset field.
        /// </summary>
        private int _receiveType = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"receiveType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int receiveType
        {
            get { return _receiveType; }
            set { _receiveType = value; }
        }
  
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private global::ProtoBuf.IExtension extensionObject;
    }
}

#pragma warning restore 1591
