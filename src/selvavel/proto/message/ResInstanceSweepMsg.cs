/*
 * Sweep reply with sweepTimes at tag 1 and cdTime at tag 2, both varint ints defaulting to zero.
 * Zero values are omitted when written, so a reader sees 0 for a field the sender left out.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResInstanceSweepMsg")]
  public partial class ResInstanceSweepMsg : global::ProtoBuf.IExtensible
  {
    public ResInstanceSweepMsg() {}

    private int _sweepTimes = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sweepTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sweepTimes
    {
      get { return _sweepTimes; }
      set { _sweepTimes = value; }
    }
    /// <summary>
    /// The contract attaches no unit to cdTime; the value is carried exactly as sent. Negative
    /// numbers are legal for the type but take ten bytes on the wire.
    /// </summary>
    private int _cdTime = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cdTime
    {
      get { return _cdTime; }
      set { _cdTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
