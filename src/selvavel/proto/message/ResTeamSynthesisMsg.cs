/*
 * Response body that returns a repeated list of ItemMsg as field 1. The list is created with the
 * object and exposed only by getter.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    using ProtoBuf.Meta;
    
    
    [Serializable, ProtoContract(Name=@"ResTeamSynthesisMsg")]
    public class ResTeamSynthesisMsg : IExtensible
    {
        
        private readonly List<ItemMsg> _items = new List<ItemMsg>();
        /// <summary>
        /// Deserializing appends one entry per tag-1 sub-message; merging into an instance that
        /// already holds items grows the list.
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
