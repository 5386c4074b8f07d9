/*
 * Indiana reply made of four repeated fields and two scalars: backpack entries, open entries,
 * award entries and int notice ids, then a ticket string and a long endTime. The lists are
 * read-only and pre-allocated, so they are never null and incoming elements are appended in wire
 * order. The scalars default to "" and 0 and are omitted from output at those values.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResIndianaMsg")]
  public partial class ResIndianaMsg : global::ProtoBuf.IExtensible
  {
    public ResIndianaMsg() {}

    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.BackpackDataMsg> _backpack = new global::System.Collections.Generic.List<global::selvavel.proto.message.BackpackDataMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"backpack", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.BackpackDataMsg> backpack
    {
      get { return _backpack; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.OpenIndianaMsg> _openIndiana = new global::System.Collections.Generic.List<global::selvavel.proto.message.OpenIndianaMsg>();
    [global::ProtoBuf.ProtoMember(2, Name=@"openIndiana", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.OpenIndianaMsg> openIndiana
    {
      get { return _openIndiana; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.IndianaAwardMsg> _indianaAward = new global::System.Collections.Generic.List<global::selvavel.proto.message.IndianaAwardMsg>();
    [global::ProtoBuf.ProtoMember(3, Name=@"indianaAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.IndianaAwardMsg> indianaAward
    {
      get { return _indianaAward; }
    }
    /// <summary>
    /// These repeated ints are written unpacked, one tag and one varint per element. Three ids such
    /// as 5, 6 and 7 therefore cost six bytes, two per element, rather than one packed block.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _indianaNotice = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"indianaNotice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> indianaNotice
    {
      get { return _indianaNotice; }
    }
    /// <summary>
    /// Starts as the empty string rather than null, so reading an instance that never received tag
    /// 5 gives "".
    /// </summary>
    private string _ticket = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ticket
    {
      get { return _ticket; }
      set { _ticket = value; }
    }
    /// <summary>
    /// A long keeps the full 64-bit range, and its varint encoding grows with the magnitude of the
    /// value, up to ten bytes.
    /// </summary>
    private long _endTime = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
