/*
 * Carries a protobuf pair of player ids with a ticket count for each: playerIdA and ticketA on
 * tags 1 and 2, and playerIdB and ticketB on tags 3 and 4. The A and B halves are independent
 * fields, so nothing requires the two ids to differ or the tickets to match.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace selvavel.proto.message
{
    [Serializable,ProtoContract(Name=@"SynBetDataMsg")]
    public class SynBetDataMsg : ProtoBuf.IExtensible
    {
        private int _playerIdA;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"playerIdA", DataFormat = DataFormat.TwosComplement)]
        public int playerIdA
        {
            get { return _playerIdA; }
            set { _playerIdA = value; }
        }
        private int _ticketA;
        /// <summary>
        /// A ticket of 0 is omitted when written and reads back as 0. A ticket of 200 takes two
        /// varint bytes, 0xC8 0x01.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"ticketA", DataFormat = DataFormat.TwosComplement)]
        public int ticketA
        {
            get { return _ticketA; }
            set { _ticketA = value; }
        }
        private int _playerIdB;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"playerIdB", DataFormat = DataFormat.TwosComplement)]
        public int playerIdB
        {
            get { return _playerIdB; }
            set { _playerIdB = value; }
        }
        private int _ticketB;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"ticketB", DataFormat = DataFormat.TwosComplement)]
        public int ticketB
        {
            get { return _ticketB; }
            set { _ticketB = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
