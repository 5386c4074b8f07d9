/*
 * Carries a protobuf request with a type on tag 1 and a playerId on tag 2, both ints defaulting to
 * 0.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace selvavel.proto.message
{
    [Serializable,ProtoContract(Name=@"ReqBetMsg")]
    public class ReqBetMsg : ProtoBuf.IExtensible
    {
        private int _type;
        /// <summary>
        /// Because 0 is the DefaultValue, a type of 0 is never written, so the receiver finds the
        /// field absent and reads 0 back. Nonzero values travel as varints.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _playerId;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = DataFormat.TwosComplement)]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
