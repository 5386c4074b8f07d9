/*
 * Carries a protobuf schedule reply. It has startTime and sysCurTime as longs, currentType,
 * leftTicket, compititor and battleOver as ints, a list of MatchPlayerInfoMsg entries on tag 3 and
 * a list of PlayerBetInfoMsg entries on tag 5. The player and bet lists are separate, and nothing
 * in this class links a bet to a player entry. Both lists are created empty with the object and
 * filled in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace selvavel.proto.message
{
    [Serializable,ProtoContract(Name=@"ResShowScheduleMsg")]
    public class ResShowScheduleMsg : ProtoBuf.IExtensible
    {
        private long _startTime;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(1, IsRequired = false, Name=@"startTime", DataFormat = DataFormat.TwosComplement)]
        public long startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        private int _currentType;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"currentType", DataFormat = DataFormat.TwosComplement)]
        public int currentType
        {
            get { return _currentType; }
            set { _currentType = value; }
        }
        private readonly List<MatchPlayerInfoMsg> _matchPlayerInfos = new List<MatchPlayerInfoMsg>();
        /// <summary>
        /// Each MatchPlayerInfoMsg is written as its own length-delimited tag-3 entry with key byte
        /// 0x1A. An empty list adds no bytes and reads back as an empty list, not null.
        /// </summary>
        [ProtoMember(3, Name=@"matchPlayerInfos", DataFormat = DataFormat.Default)]
        public List<MatchPlayerInfoMsg> matchPlayerInfos
        {
            get { return _matchPlayerInfos; }
        }
        private int _leftTicket;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"leftTicket", DataFormat = DataFormat.TwosComplement)]
        public int leftTicket
        {
            get { return _leftTicket; }
            set { _leftTicket = value; }
        }
        private readonly List<PlayerBetInfoMsg> _betInfos = new List<PlayerBetInfoMsg>();
        [ProtoMember(5, Name=@"betInfos", DataFormat = DataFormat.Default)]
        public List<PlayerBetInfoMsg> betInfos
        {
            get { return _betInfos; }
        }
        private long _sysCurTime;
        /// <summary>
        /// sysCurTime and startTime are both longs sent as varints. The class does not relate the
        /// two, and a 0 in either is not written.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(6, IsRequired = false, Name=@"sysCurTime", DataFormat = DataFormat.TwosComplement)]
        public long sysCurTime
        {
            get { return _sysCurTime; }
            set { _sysCurTime = value; }
        }
        private int _compititor;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, Name=@"compititor", DataFormat = DataFormat.TwosComplement)]
        public int compititor
        {
            get { return _compititor; }
            set { _compititor = value; }
        }
        private int _battleOver;
        /// <summary>
        /// battleOver, like compititor, is an int with default 0, so it is sent only when nonzero.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name=@"battleOver", DataFormat = DataFormat.TwosComplement)]
        public int battleOver
        {
            get { return _battleOver; }
            set { _battleOver = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
