/*
 * Describes a purchasable entry as optional int fields 1 to 4: an id, a numberOfDiamond count, a
 * needRMB amount and an extraDiamond count.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PurchaseMsg")]
  public partial class PurchaseMsg : global::ProtoBuf.IExtensible
  {
    public PurchaseMsg() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// numberOfDiamond and extraDiamond are stored separately and never summed here. Any total must
    /// be computed by the reader, for example 100 plus 10 gives 110.
    /// </summary>
    private int _numberOfDiamond = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"numberOfDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int numberOfDiamond
    {
      get { return _numberOfDiamond; }
      set { _numberOfDiamond = value; }
    }
    /// <summary>
    /// needRMB is a whole int with no unit scaling in this class, so whatever unit the sender uses
    /// passes through unchanged. Zero is not written and reads back as zero.
    /// </summary>
    private int _needRMB = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"needRMB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int needRMB
    {
      get { return _needRMB; }
      set { _needRMB = value; }
    }
    private int _extraDiamond = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"extraDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int extraDiamond
    {
      get { return _extraDiamond; }
      set { _extraDiamond = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
