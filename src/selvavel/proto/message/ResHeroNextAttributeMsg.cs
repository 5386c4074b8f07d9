/*
 * Carries three int stats, armor, attack and life, at tags 1 to 3 with varint encoding. Each
 * defaults to zero, which protobuf-net treats as absent, so a sender can omit any of them and the
 * reader gets 0. Tag numbers, not property names, identify the fields, so reordering members is
 * harmless but renumbering breaks decoding with the peer.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResHeroNextAttributeMsg")]
  public partial class ResHeroNextAttributeMsg : global::ProtoBuf.IExtensible
  {
    public ResHeroNextAttributeMsg() {}

    private int _armor = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"armor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int armor
    {
      get { return _armor; }
      set { _armor = value; }
    }
    private int _attack = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attack
    {
      get { return _attack; }
      set { _attack = value; }
    }
    private int _life = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int life
    {
      get { return _life; }
      set { _life = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
