/*
 * Describes one player in a match as a protobuf message. It has eight single fields (id, name, lv,
 * vip, icon, ticket, fightCapacity and isLeft) on tags 1 to 6, 9 and 10, plus hero and army id
 * lists on tags 7 and 8. Scalar fields start at 0 or the empty string and are left off the wire
 * while they keep those values, so a reader gets them back at the same defaults.
 * ResTwoMatchPlayerMsg sends a list of these.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace selvavel.proto.message
{
    [Serializable,ProtoContract(Name=@"MatchPlayerDetailMsg")]
    public class MatchPlayerDetailMsg : ProtoBuf.IExtensible
    {
        private int _playerId;
        /// <summary>
        /// TwosComplement stores the int as a plain varint. A value of 300 takes two bytes, but a
        /// negative id such as -1 is sign-extended to 64 bits and takes ten.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = DataFormat.TwosComplement)]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private string _name = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _lv;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"lv", DataFormat = DataFormat.TwosComplement)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        private int _vip;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        private string _icon = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name=@"icon", DataFormat = DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private int _ticket;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name=@"ticket", DataFormat = DataFormat.TwosComplement)]
        public int ticket
        {
            get { return _ticket; }
            set { _ticket = value; }
        }
        private readonly List<int> _heroIdList = new List<int>();
        /// <summary>
        /// The member is not marked packed, so each id is written as its own tag-7 entry; the ids
        /// [3, 5] produce two separate key and value pairs.
        /// </summary>
        [ProtoMember(7, Name=@"heroIdList", DataFormat = DataFormat.TwosComplement)]
        public List<int> heroIdList
        {
            get { return _heroIdList; }
        }
        private readonly List<int> _armyIdList = new List<int>();
        [ProtoMember(8, Name=@"armyIdList", DataFormat = DataFormat.TwosComplement)]
        public List<int> armyIdList
        {
            get { return _armyIdList; }
        }
        private int _fightCapacity;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(9, IsRequired = false, Name=@"fightCapacity", DataFormat = DataFormat.TwosComplement)]
        public int fightCapacity
        {
            get { return _fightCapacity; }
            set { _fightCapacity = value; }
        }
        private int _isLeft;
        /// <summary>
        /// isLeft is an int, not a bool, so any int value passes through unchanged; 0 is the
        /// default and is omitted when writing.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(10, IsRequired = false, Name=@"isLeft", DataFormat = DataFormat.TwosComplement)]
        public int isLeft
        {
            get { return _isLeft; }
            set { _isLeft = value; }
        }
        /// <summary>
        /// Created on demand by GetExtensionObject, it holds fields whose tags this class does not
        /// declare, so those fields are written back when the object is serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
