/*
 * Response body that returns a repeated list of ItemMsg. The list is readonly and filled in place
 * by callers or by deserialization.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    using ProtoBuf.Meta;
    
    
    [Serializable, ProtoContract(Name=@"ResTeamBuyMsg")]
    public class ResTeamBuyMsg : IExtensible
    {
        
        private readonly List<ItemMsg> _items = new List<ItemMsg>();
        /// <summary>
        /// Each item becomes one length-prefixed tag-1 entry; deserializing into a non-empty list
        /// adds to it rather than clearing it.
        /// </summary>
        [ProtoMember(1, Name=@"items", DataFormat = DataFormat.Default)]
        public List<ItemMsg> items
        {
            get { return _items; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
