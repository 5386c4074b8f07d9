/*
 * Protobuf-net contract for one player's fight objects in detail: an int siteId and playerId, then
 * repeated BattleHeroFightInfoMsg and SyncPlayerDetailMsg entries as nested messages.
 * ResPlayerFightObjectInfoMsg holds three lists of this type, and its siteId and playerId use the
 * same field numbers as in PlayerFightObjectInfoIdMsg.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerFightObjectInfoMsg")]
    public class PlayerFightObjectInfoMsg : global::ProtoBuf.IExtensible
    {	
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"siteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int siteId
        {
            get { return _siteId; }
            set { _siteId = value; }
        }
        private int _siteId;
		
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private int _playerId;
        /// <summary>
        /// Each entry goes out as its own length-delimited field-3 record (tag 0x1A); the list is
        /// never replaced, so reading appends to whatever it already holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BattleHeroFightInfoMsg> _fightObjectInfo = new global::System.Collections.Generic.List<BattleHeroFightInfoMsg>();
        [global::ProtoBuf.ProtoMember(3, Name = @"fightObjectInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BattleHeroFightInfoMsg> fightObjectInfo
        {
            get { return _fightObjectInfo; }
        }

        /// <summary>
        /// Same layout as fightObjectInfo under field 4 (tag 0x22); the two lists are independent
        /// and need not have equal lengths.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SyncPlayerDetailMsg> _playerDetail = new global::System.Collections.Generic.List<SyncPlayerDetailMsg>();
        [global::ProtoBuf.ProtoMember(4, Name = @"playerDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SyncPlayerDetailMsg> playerDetail
        {
            get { return _playerDetail; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
