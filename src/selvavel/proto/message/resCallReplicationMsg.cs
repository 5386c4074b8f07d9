/*
 * Protobuf-net contract with an int playerId, a repeated list of BattleHeroFightInfoMsg, and an
 * int siteId, long atcId and int skillId. The three scalars it shares with ReqCallReplicationMsg
 * sit here under fields 3, 4 and 5, so mapping between the two types has to go by property, not by
 * field number.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"resCallReplicationMsg")]
    public class resCallReplicationMsg : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private int _playerId;
        /// <summary>
        /// Field 2 sits between scalar fields; protobuf-net still writes members in field-number
        /// order, and reading appends entries to this one list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BattleHeroFightInfoMsg> _heroInfoList = new global::System.Collections.Generic.List<BattleHeroFightInfoMsg>();
        [global::ProtoBuf.ProtoMember(2, Name = @"heroInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BattleHeroFightInfoMsg> heroInfoList
        {
            get { return _heroInfoList; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"siteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int siteId
        {
            get { return _siteId; }
            set { _siteId = value; }
        }
        private int _siteId;
        
        /// <summary>
        /// A long, as in ReqCallReplicationMsg, so copying it across needs no narrowing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"atcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long atcId
        {
            get { return _atcId; }
            set { _atcId = value; }
        }
        private long _atcId;
		
        /// <summary>
        /// A skillId of 0 is not sent and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }
        private int _skillId;
		
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
