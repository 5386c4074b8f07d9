/*
 * Protobuf-net contract for a response holding a repeated list of GangChatInfoMsg entries at field
 * 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResGangChatListMsg")]
    public class ResGangChatListMsg : IExtensible
    {
		
        private IExtension extensionObject;
        /// <summary>
        /// Created once and get-only, so it is never null. An empty list writes nothing, and
        /// deserializing into a reused instance adds to what the list already holds.
        /// </summary>
        private readonly List<GangChatInfoMsg> _chatList = new List<GangChatInfoMsg>();
        [global::ProtoBuf.ProtoMember(1, Name = @"chatList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GangChatInfoMsg> chatList {
            get { return _chatList; }
        }
  
	    public ResGangChatListMsg() {}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
