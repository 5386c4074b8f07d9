/*
 * Returns backpack contents as a protobuf-net message: a repeated list of BackpackDataMsg, a
 * ticket string and a repeated list of AddItemMsg. The lists are created with the object and have
 * getters only, so callers and the deserializer fill them in place instead of replacing them.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ResBackpackMsg")]
  public class ResBackpackMsg : global::ProtoBuf.IExtensible
  {
    public ResBackpackMsg() {}
    
    /// <summary>
    /// protobuf-net appends decoded items to this existing list. Deserializing into an instance
    /// that already holds entries keeps the old entries as well.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.BackpackDataMsg> _backpack = new global::System.Collections.Generic.List<global::selvavel.proto.message.BackpackDataMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"backpack", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.BackpackDataMsg> backpack
    {
      get { return _backpack; }
    }
  
    private string _ticket = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string ticket
    {
      get { return _ticket; }
      set { _ticket = value; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.AddItemMsg> _getAward = new global::System.Collections.Generic.List<global::selvavel.proto.message.AddItemMsg>();
    /// <summary>
    /// An empty list writes nothing, and a reader still gets an empty list, never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"getAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.AddItemMsg> getAward
    {
      get { return _getAward; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
