/*
 * Response body with two ints, result and hurt, tagged 1 and 2 with varint encoding. Values of
 * zero are omitted. Any unknown fields stay in extensionObject.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.ComponentModel;
    
    [Serializable, ProtoContract(Name=@"ResTeamSettleMsg")]
    public class ResTeamSettleMsg : IExtensible
    {
        
        private int _result;
        /// <summary>
        /// A result of 0 is not written, so the reader cannot tell it from a missing field.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        
        private int _hurt;
        /// <summary>
        /// Encoded as a varint int, whereas the request's hurt travels as a string.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"hurt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hurt
        {
            get { return _hurt; }
            set { _hurt = value; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
