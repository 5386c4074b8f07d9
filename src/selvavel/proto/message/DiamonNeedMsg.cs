/*
 * Holds two optional values for protobuf-net: an int heroRerith at field 1 and a string
 * lifeTimeVip at field 2.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DiamonNeedMsg")]
  public partial class DiamonNeedMsg : global::ProtoBuf.IExtensible
  {
    public DiamonNeedMsg() {}

    private int _heroRerith = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroRerith", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroRerith
    {
      get { return _heroRerith; }
      set { _heroRerith = value; }
    }
    private string _lifeTimeVip = "";
    /// <summary>
    /// lifeTimeVip is declared as a string, not a number, so whatever text the sender puts there is
    /// passed on unparsed. The empty default is never written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lifeTimeVip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lifeTimeVip
    {
      get { return _lifeTimeVip; }
      set { _lifeTimeVip = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
