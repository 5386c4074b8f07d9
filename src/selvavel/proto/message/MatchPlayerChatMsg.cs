/*
 * Holds one chat line between two players as a protobuf message: a sender id on tag 1, a receiver
 * id on tag 2 and the text on tag 3. Fields read from the wire with other tags are kept in the
 * extension object, so they survive a re-send.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace selvavel.proto.message
{
    [Serializable,ProtoContract(Name=@"MatchPlayerChatMsg")]
    public class MatchPlayerChatMsg : ProtoBuf.IExtensible
    {
        private int _fromPlayerId;
        /// <summary>
        /// With DefaultValue 0 and IsRequired false, an id of 0 is not written at all, so a reader
        /// cannot tell a sent 0 from a missing field.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"fromPlayerId", DataFormat = DataFormat.TwosComplement)]
        public int fromPlayerId
        {
            get { return _fromPlayerId; }
            set { _fromPlayerId = value; }
        }
        private int _toPlayerId;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"toPlayerId", DataFormat = DataFormat.TwosComplement)]
        public int toPlayerId
        {
            get { return _toPlayerId; }
            set { _toPlayerId = value; }
        }
        private string _chatInfo = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name=@"chatInfo", DataFormat = DataFormat.Default)]
        public string chatInfo
        {
            get { return _chatInfo; }
            set { _chatInfo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
