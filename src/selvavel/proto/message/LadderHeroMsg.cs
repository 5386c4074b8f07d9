/*
 * Holds heroId, battlePow and position as three varint int fields, tags 1 to 3. protobuf-net reads
 * and writes them by tag number, not by name, so renaming a property keeps the wire format, while
 * changing a tag breaks it.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderHeroMsg")]
  public partial class LadderHeroMsg : global::ProtoBuf.IExtensible
  {
    public LadderHeroMsg() {}

    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _battlePow = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battlePow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battlePow
    {
      get { return _battlePow; }
      set { _battlePow = value; }
    }
    /// <summary>
    /// Encoded as a signed varint, a negative position such as -1 costs ten bytes on the wire,
    /// while 0 costs none because default values are skipped.
    /// </summary>
    private int _position = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
