/*
 * Declares reqCultureSoulMsg, a protobuf-net contract of four optional numbers: targetType (tag
 * 1), targetId (tag 2, a 64-bit long), propType (tag 3) and cultureType (tag 4). All are written
 * as varints and skipped while they hold 0.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqCultureSoulMsg")]
  public partial class reqCultureSoulMsg : global::ProtoBuf.IExtensible
  {
    public reqCultureSoulMsg() {}

    private int _targetType = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int targetType
    {
      get { return _targetType; }
      set { _targetType = value; }
    }
    /// <summary>
    /// targetId is a long, unlike the int fields around it, so values beyond the int range travel
    /// intact. Example: targetId = 300 is written as three bytes, 10 AC 02, tag included.
    /// </summary>
    private long _targetId = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long targetId
    {
      get { return _targetId; }
      set { _targetId = value; }
    }
    private int _propType = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"propType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int propType
    {
      get { return _propType; }
      set { _propType = value; }
    }
    /// <summary>
    /// Fields are identified on the wire by their tag numbers, not by property order or names, so
    /// renumbering tags 1 to 4 breaks compatibility with any peer that uses the current numbers.
    /// </summary>
    private int _cultureType = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cultureType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cultureType
    {
      get { return _cultureType; }
      set { _cultureType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
