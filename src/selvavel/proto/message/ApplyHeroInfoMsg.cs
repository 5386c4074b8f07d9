/*
 * Holds five integer values for one hero entry as a protocol buffer message, which protobuf-net
 * reads and writes through the ProtoContract and ProtoMember attributes. Each property only wraps
 * its backing field, so any order of sets is valid and no value is checked or clamped.
 * ApplyInfoMsg uses it as the element type of its heroInfos list.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApplyHeroInfoMsg")]
  public partial class ApplyHeroInfoMsg : global::ProtoBuf.IExtensible
  {
    public ApplyHeroInfoMsg() {}

    private int _heroId = default(int);
    /// <summary>
    /// Tag 1, not the property name, identifies this field on the wire, so changing the number
    /// makes existing bytes decode into a different field. A value equal to the DefaultValue of 0
    /// is left out when written and reads back as 0, so an unset heroId and a heroId of 0 look the
    /// same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _power = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }
    private int _quality = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }
    private int _star = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    /// <summary>
    /// Keeps fields whose tags this class does not declare, so they survive a read followed by a
    /// write; GetExtensionObject creates the holder only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
