/*
 * Rebirth reply with an int type, a repeated list of AddItemMsg returned items, and an int scale.
 * The list is created once and exposed without a setter, so protobuf-net fills it by adding
 * elements. Deserializing into an existing instance therefore appends to the list rather than
 * replacing it.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResHeroRebirthMsg")]
  public partial class ResHeroRebirthMsg : global::ProtoBuf.IExtensible
  {
    public ResHeroRebirthMsg() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Never null: an empty list means no items came back, and an empty repeated field writes
    /// nothing to the wire. A reused instance needs its list cleared first, or it keeps stale
    /// entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.AddItemMsg> _returnItem = new global::System.Collections.Generic.List<global::selvavel.proto.message.AddItemMsg>();
    [global::ProtoBuf.ProtoMember(2, Name=@"returnItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.AddItemMsg> returnItem
    {
      get { return _returnItem; }
    }
    private int _scale = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"scale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int scale
    {
      get { return _scale; }
      set { _scale = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
