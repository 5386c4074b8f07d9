/*
 * Carries a protobuf request with a roundId on tag 1 and an isCurrent int on tag 2.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace selvavel.proto.message
{
    [Serializable,ProtoContract(Name=@"reqShowScheduleMsg")]
    public class reqShowScheduleMsg : ProtoBuf.IExtensible
    {
        private int _roundId;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"roundId", DataFormat = DataFormat.TwosComplement)]
        public int roundId
        {
            get { return _roundId; }
            set { _roundId = value; }
        }
        private int _isCurrent;
        /// <summary>
        /// isCurrent is an int rather than a bool, so any int value is carried. Both fields default
        /// to 0, so a request with isCurrent 0 and roundId 0 encodes to zero bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"isCurrent", DataFormat = DataFormat.TwosComplement)]
        public int isCurrent
        {
            get { return _isCurrent; }
            set { _isCurrent = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
