/*
 * Wire message carrying one optional integer, hurt, as varint field 1.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGoblinBattleMsg")]
  public partial class ReqGoblinBattleMsg : global::ProtoBuf.IExtensible
  {
    public ReqGoblinBattleMsg() {}

    private int _hurt = default(int);
    /// <summary>
    /// With TwosComplement a negative hurt still round-trips but costs ten bytes on the wire; zero
    /// is left out and decodes as zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hurt
    {
      get { return _hurt; }
      set { _hurt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
