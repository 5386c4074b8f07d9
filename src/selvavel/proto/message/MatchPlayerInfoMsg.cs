/*
 * Describes one player entry of a schedule as a protobuf message. Nine single fields (group, id,
 * name, lv, vipLv, ticket, icon, state and isWaiver) sit on tags 1 to 9, and three int id lists
 * for heroes, armies and otc sit on tags 10 to 12. Its field order and tags differ from
 * MatchPlayerDetailMsg, so neither can be read in place of the other, even where names match.
 * ResShowScheduleMsg carries a list of these and resBetMsg carries one.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace selvavel.proto.message
{
    [Serializable,ProtoContract(Name=@"MatchPlayerInfoMsg")]
    public class MatchPlayerInfoMsg : ProtoBuf.IExtensible
    {
        private int _group;
        /// <summary>
        /// Each field key is (tag &lt;&lt; 3) | wire type. So group, on tag 1 as a varint, has key
        /// byte 0x08, and name, on tag 3 as a length-delimited string, has 0x1A.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"group", DataFormat = DataFormat.TwosComplement)]
        public int group
        {
            get { return _group; }
            set { _group = value; }
        }
        private int _playerId;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = DataFormat.TwosComplement)]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private string _name = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _lv;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"lv", DataFormat = DataFormat.TwosComplement)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        private int _vipLv;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name=@"vipLv", DataFormat = DataFormat.TwosComplement)]
        public int vipLv
        {
            get { return _vipLv; }
            set { _vipLv = value; }
        }
        private int _ticket;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name=@"ticket", DataFormat = DataFormat.TwosComplement)]
        public int ticket
        {
            get { return _ticket; }
            set { _ticket = value; }
        }
        private string _icon = string.Empty;
        /// <summary>
        /// Because of the empty-string default, an icon of "" is skipped on write, and a missing
        /// icon reads back as the empty string.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(7, IsRequired = false, Name=@"icon", DataFormat = DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private int _state;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private int _isWaiver;
        /// <summary>
        /// isWaiver, like state, is a plain int whose default 0 is not sent, so only nonzero values
        /// appear on the wire.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(9, IsRequired = false, Name=@"isWaiver", DataFormat = DataFormat.TwosComplement)]
        public int isWaiver
        {
            get { return _isWaiver; }
            set { _isWaiver = value; }
        }
        private readonly List<int> _heroIdList = new List<int>();
        /// <summary>
        /// Tags 10 through 12 still fit in a one-byte key: tag 10 as a varint gives (10 &lt;&lt; 3)
        /// | 0 = 80. The lists are not packed, so each entry is sent with its own key.
        /// </summary>
        [ProtoMember(10, Name=@"heroIdList", DataFormat = DataFormat.TwosComplement)]
        public List<int> heroIdList
        {
            get { return _heroIdList; }
        }
        private readonly List<int> _armyIdList = new List<int>();
        [ProtoMember(11, Name=@"armyIdList", DataFormat = DataFormat.TwosComplement)]
        public List<int> armyIdList
        {
            get { return _armyIdList; }
        }
        private readonly List<int> _otcIdList = new List<int>();
        [ProtoMember(12, Name=@"otcIdList", DataFormat = DataFormat.TwosComplement)]
        public List<int> otcIdList
        {
            get { return _otcIdList; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
