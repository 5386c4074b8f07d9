/*
 * Response contract with two integers, level and rank, followed by a repeated list of NatureMsg
 * entries, all encoded by protobuf-net.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResAddAttributionMsg")]
  public partial class ResAddAttributionMsg : global::ProtoBuf.IExtensible
  {
    public ResAddAttributionMsg() {}

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// The list is created once and exposed without a setter, so it is never null; callers fill it
    /// with Add and empty it with Clear. On deserialization protobuf-net appends each decoded tag 3
    /// entry in wire order, so reading into an already populated instance adds to the existing
    /// items rather than replacing them. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.NatureMsg> _natureList = new global::System.Collections.Generic.List<global::selvavel.proto.message.NatureMsg>();
    [global::ProtoBuf.ProtoMember(3, Name=@"natureList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.NatureMsg> natureList
    {
      get { return _natureList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
