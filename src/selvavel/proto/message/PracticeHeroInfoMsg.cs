/*
 * Describes a hero as protocol buffer fields 1 to 4 with zero defaults: a heroId, a type, a
 * position and a 64-bit overTime.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PracticeHeroInfoMsg")]
  public partial class PracticeHeroInfoMsg : global::ProtoBuf.IExtensible
  {
    public PracticeHeroInfoMsg() {}

    /// <summary>
    /// heroId, type and position are not range-checked here, and any int passes through unchanged.
    /// </summary>
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _position = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    /// <summary>
    /// overTime is the only long in the message, and as a varint it takes up to ten bytes.
    /// Narrowing it to int on either side would lose values above int.MaxValue. The class holds it
    /// as a raw number with no unit conversion.
    /// </summary>
    private long _overTime = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"overTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long overTime
    {
      get { return _overTime; }
      set { _overTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
