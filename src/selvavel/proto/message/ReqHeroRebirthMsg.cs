/*
 * Wire message of three optional 32-bit varints: type (tag 1), heroId (tag 2) and free (tag 3).
 * Each is written only when non-zero, so setting only type to 2 encodes as 0x08 0x02.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqHeroRebirthMsg")]
  public partial class ReqHeroRebirthMsg : global::ProtoBuf.IExtensible
  {
    public ReqHeroRebirthMsg() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// heroId is an int here, not a long, so it carries only 32-bit values.
    /// </summary>
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// free is sent with key byte 0x18. Zero is skipped and reads back as zero, so an explicit zero
    /// cannot be told from absence.
    /// </summary>
    private int _free = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"free", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int free
    {
      get { return _free; }
      set { _free = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
