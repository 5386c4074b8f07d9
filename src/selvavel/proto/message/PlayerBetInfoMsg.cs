/*
 * Holds one bet record as a protobuf message: group on tag 1, betPlayerId on tag 3, myTicket on
 * tag 4 and myAddTicket on tag 5. No member uses tag 2, so a tag-2 field arriving from the wire is
 * kept in the extension object rather than dropped. ResShowScheduleMsg sends a list of these and
 * resBetMsg sends one.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace selvavel.proto.message
{
    [Serializable,ProtoContract(Name=@"PlayerBetInfoMsg")]
    public class PlayerBetInfoMsg : ProtoBuf.IExtensible
    {
        private int _group;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"group", DataFormat = DataFormat.TwosComplement)]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }
        private int _betPlayerId;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"betPlayerId", DataFormat = DataFormat.TwosComplement)]
        public int betPlayerId
        {
            get { return _betPlayerId; }
            set { _betPlayerId = value; }
        }
        private int _myTicket;
        /// <summary>
        /// myTicket and myAddTicket are separate fields, and this class does not add them together;
        /// either one is omitted when written at 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"myTicket", DataFormat = DataFormat.TwosComplement)]
        public int myTicket
        {
            get { return _myTicket; }
            set { _myTicket = value; }
        }
        private int _myAddTicket;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name=@"myAddTicket", DataFormat = DataFormat.TwosComplement)]
        public int myAddTicket
        {
            get { return _myAddTicket; }
            set { _myAddTicket = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
