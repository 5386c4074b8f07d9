/*
 * Request body that carries a repeated list of ItemMsg entries. The list exists from construction
 * and has no setter, so items are added to it directly.
 */
namespace selvavel.proto.message {
    //消息体定义
    
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    using ProtoBuf.Meta;
    
    [Serializable, ProtoContract(Name=@"ReqTeamSynthesisMsg")]
    public class ReqTeamSynthesisMsg : IExtensible
    {
        
        private readonly List<ItemMsg> _items = new List<ItemMsg>();
        /// <summary>
        /// Each ItemMsg is written as its own length-prefixed sub-message under tag 1, and reading
        /// appends to whatever the list already holds.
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
