/*
 * Response body that pairs two nested messages: battleInfo as field 1 and monsterInfo as field 2.
 * Both start as null. A null member is not written, so the receiver also gets null and must check
 * before use.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.ComponentModel;
    
    [Serializable, ProtoContract(Name=@"ResTeamBattleMsg")]
    public class ResTeamBattleMsg : IExtensible
    {
        
        private ResSingInstanceInfoMsg _battleInfo = default(ResSingInstanceInfoMsg);
        /// <summary>
        /// The default is null, so a battleInfo that was never set produces no tag-1 bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"battleInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(default(ResSingInstanceInfoMsg))]
        public ResSingInstanceInfoMsg battleInfo
        {
            get { return _battleInfo; }
            set { _battleInfo = value; }
        }
        
        private TeamMonsterInfoMsg _monsterInfo = default(TeamMonsterInfoMsg);
        /// <summary>
        /// Written as a length-prefixed sub-message; a missing tag 2 on the wire leaves monsterInfo
        /// null after reading.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"monsterInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(default(TeamMonsterInfoMsg))]
        public TeamMonsterInfoMsg monsterInfo
        {
            get { return _monsterInfo; }
            set { _monsterInfo = value; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}
