/*
 * Bundles a list of AddItemMsg entries with a separate integer num as tags 1 and 2 of a
 * protobuf-net contract.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRandomItemGiftMsg")]
  public partial class ResRandomItemGiftMsg : global::ProtoBuf.IExtensible
  {
    public ResRandomItemGiftMsg() {}

    /// <summary>
    /// Each AddItemMsg is written as an embedded message. Decoding appends to this read-only list,
    /// so reusing an instance for a second read keeps the earlier items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.AddItemMsg> _addItems = new global::System.Collections.Generic.List<global::selvavel.proto.message.AddItemMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"addItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.AddItemMsg> addItems
    {
      get { return _addItems; }
    }
    /// <summary>
    /// num is stored independently of addItems, and nothing here checks that it matches the list's
    /// count.
    /// </summary>
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
