/*
 * Defines a protobuf-net message of four optional ints, values, valueMax, typeId and itemId, under
 * tags 1 to 4. Each is omitted on the wire when it equals 0 and is left at 0 when absent on read.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResDailyDrawOperateMsg")]
  public partial class ResDailyDrawOperateMsg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this parameterless constructor to create the instance it fills while
    /// reading, so it needs to stay available.
    /// </summary>
    public ResDailyDrawOperateMsg() {}

    private int _values = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"values", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int values
    {
      get { return _values; }
      set { _values = value; }
    }
    private int _valueMax = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"valueMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int valueMax
    {
      get { return _valueMax; }
      set { _valueMax = value; }
    }
    private int _typeId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"typeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int typeId
    {
      get { return _typeId; }
      set { _typeId = value; }
    }
    private int _itemId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Hands protobuf-net the extension field by reference. Extensible creates the backing store on
    /// first demand, and returns null while none exists and createIfMissing is false.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
