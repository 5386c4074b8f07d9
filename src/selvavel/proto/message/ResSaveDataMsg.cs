/*
 * Pairs an integer freshTime with a list of SaveGoodsMsg entries as tags 1 and 2 of a protobuf-net
 * contract.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSaveDataMsg")]
  public partial class ResSaveDataMsg : global::ProtoBuf.IExtensible
  {
    public ResSaveDataMsg() {}

    /// <summary>
    /// freshTime is 0 by default and is then omitted. Any nonzero value, negatives included, is
    /// written as a varint.
    /// </summary>
    private int _freshTime = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"freshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int freshTime
    {
      get { return _freshTime; }
      set { _freshTime = value; }
    }
    /// <summary>
    /// goods is read-only, and decoding appends SaveGoodsMsg records to it. Clear it before reusing
    /// an instance for another read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.SaveGoodsMsg> _goods = new global::System.Collections.Generic.List<global::selvavel.proto.message.SaveGoodsMsg>();
    [global::ProtoBuf.ProtoMember(2, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.SaveGoodsMsg> goods
    {
      get { return _goods; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
