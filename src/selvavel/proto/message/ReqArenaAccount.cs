/*
 * Carries a protobuf request with playerId, site, a result string, sysTime and isSweep on tags 1
 * to 5. The class only stores and transfers these values and checks none of them. Values left at 0
 * or the empty string are not sent.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace selvavel.proto.message
{
    [Serializable,ProtoContract(Name=@"ReqArenaAccount")]
    public class ReqArenaAccount : ProtoBuf.IExtensible
    {
        private int _playerId;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = DataFormat.TwosComplement)]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private int _site;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"site", DataFormat = DataFormat.TwosComplement)]
        public int site
        {
            get { return _site; }
            set { _site = value; }
        }
        /// <summary>
        /// result is a string, not a number, so whatever text the sender sets is passed through
        /// unchanged; an empty result is not written.
        /// </summary>
        private string _result = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name=@"result", DataFormat = DataFormat.Default)]
        public string result
        {
            get { return _result; }
            set { _result = value; }
        }
        private long _sysTime;
        /// <summary>
        /// sysTime is a long sent as a 64-bit varint. Values up to 127 take one byte, and each
        /// further 7 bits adds a byte, up to ten bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(4, IsRequired = false, Name=@"sysTime", DataFormat = DataFormat.TwosComplement)]
        public long sysTime
        {
            get { return _sysTime; }
            set { _sysTime = value; }
        }
        private int _isSweep;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name=@"isSweep", DataFormat = DataFormat.TwosComplement)]
        public int isSweep
        {
            get { return _isSweep; }
            set { _isSweep = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
