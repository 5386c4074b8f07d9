/*
 * Protobuf-net contract for a response that nests two messages, each length-delimited: a
 * ResSingInstanceInfoMsg at field 1 and a SyncGangBossInfoMsg at field 2.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResGangBossBattleMsg")]
    public class ResGangBossBattleMsg : IExtensible
    {
		
        private ResSingInstanceInfoMsg _battleInfo;
        private IExtension extensionObject;
        /// <summary>
        /// Declaration order of the fields does not matter to the wire; the ProtoMember tag numbers
        /// fix where each value goes.
        /// </summary>
        private SyncGangBossInfoMsg _bossInfo;
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"battleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ResSingInstanceInfoMsg battleInfo
        {
            get { return _battleInfo; }
            set { _battleInfo = value; }
        }

        /// <summary>
        /// Either nested value may be null. A null is skipped on write and stays null after reading
        /// a message that lacks it.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"bossInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SyncGangBossInfoMsg bossInfo {
            get { return _bossInfo; }
            set { _bossInfo = value; }
        }
  
	    public ResGangBossBattleMsg() {}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
