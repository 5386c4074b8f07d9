/*
 * Protobuf-net contract for a response whose only content is a repeated list of GangChatMsg
 * entries at field 1, each sent as a length-delimited nested message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResGangChatMsg")]
    public class ResGangChatMsg : IExtensible
    {
		
        private IExtension extensionObject;
        /// <summary>
        /// Get-only, so fill it with Add rather than assigning a new list.
        /// </summary>
        private readonly List<GangChatMsg> _gangChats = new List<GangChatMsg>();
        [global::ProtoBuf.ProtoMember(1, Name = @"gangChats", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GangChatMsg> gangChats {
            get { return _gangChats; }
        }
  
	    public ResGangChatMsg() {}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
