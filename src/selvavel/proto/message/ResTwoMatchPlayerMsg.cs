/*
 * Carries a protobuf reply with a startTime on tag 1, a list of MatchPlayerDetailMsg entries on
 * tag 2 and a sysCurTime on tag 3. The class does not limit the list to two entries but holds as
 * many as are sent, and an empty list reads back as an empty list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace selvavel.proto.message
{
    [Serializable,ProtoContract(Name=@"ResTwoMatchPlayerMsg")]
    public class ResTwoMatchPlayerMsg : ProtoBuf.IExtensible
    {
        /// <summary>
        /// startTime is a long, so a value of 0 is left off the wire and reads back as 0.
        /// </summary>
        private long _startTime;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(1, IsRequired = false, Name=@"startTime", DataFormat = DataFormat.TwosComplement)]
        public long startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        private readonly List<MatchPlayerDetailMsg> _playerList = new List<MatchPlayerDetailMsg>();
        [ProtoMember(2, Name=@"playerList", DataFormat = DataFormat.Default)]
        public List<MatchPlayerDetailMsg> playerList
        {
            get { return _playerList; }
        }
        private long _sysCurTime;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(3, IsRequired = false, Name=@"sysCurTime", DataFormat = DataFormat.TwosComplement)]
        public long sysCurTime
        {
            get { return _sysCurTime; }
            set { _sysCurTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
