/*
 * Carries a protobuf reply holding one nested MatchPlayerInfoMsg on tag 1 and one nested
 * PlayerBetInfoMsg on tag 2.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace selvavel.proto.message
{
    [Serializable,ProtoContract(Name=@"resBetMsg")]
    public class resBetMsg : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both nested fields start as null and stay null when absent from the wire, so readers
        /// must check them before use. A null field is not written.
        /// </summary>
        private MatchPlayerInfoMsg _matchPlayerInfo = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name=@"matchPlayerInfo", DataFormat = DataFormat.Default)]
        public MatchPlayerInfoMsg matchPlayerInfo
        {
            get { return _matchPlayerInfo; }
            set { _matchPlayerInfo = value; }
        }
        private PlayerBetInfoMsg _betInfo = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name=@"betInfo", DataFormat = DataFormat.Default)]
        public PlayerBetInfoMsg betInfo
        {
            get { return _betInfo; }
            set { _betInfo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
