/*
 * Protobuf-net contract for a response carrying one nested SyncGangBossInfoMsg at field 1. It is
 * the same boss-state type that the battle response sends at field 2.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResGangBossCallMsg")]
    public class ResGangBossCallMsg : IExtensible
    {
		
        private SyncGangBossInfoMsg _bossInfo;
        private IExtension extensionObject;
        /// <summary>
        /// Null unless it is set or read from the wire, so callers must check it before using its
        /// members.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bossInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SyncGangBossInfoMsg bossInfo {
            get { return _bossInfo; }
            set { _bossInfo = value; }
        }
  
	    public ResGangBossCallMsg() {}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
