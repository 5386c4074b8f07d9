/*
 * Groups GangEnvelopeRank values for protobuf-net: two repeated lists under fields 1 and 2, and
 * one optional single instance under field 3. The class has no logic of its own.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CopterAttriMsg")]
  public partial class CopterAttriMsg : global::ProtoBuf.IExtensible
  {
    public CopterAttriMsg() {}

    /// <summary>
    /// Both lists are readonly and getter-only, so deserialization appends decoded elements to the
    /// existing list. Each element is written as its own length-prefixed entry under the field's
    /// tag.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.GangEnvelopeRank> _param = new global::System.Collections.Generic.List<global::selvavel.proto.message.GangEnvelopeRank>();
    [global::ProtoBuf.ProtoMember(1, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.GangEnvelopeRank> param
    {
      get { return _param; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.GangEnvelopeRank> _rankAddParam = new global::System.Collections.Generic.List<global::selvavel.proto.message.GangEnvelopeRank>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rankAddParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.GangEnvelopeRank> rankAddParam
    {
      get { return _rankAddParam; }
    }
    /// <summary>
    /// Unlike the lists, this member starts null and has a setter. A null value is left out of the
    /// output, and a decoded message without field 3 keeps it null, so readers must check it before
    /// use.
    /// </summary>
    private global::selvavel.proto.message.GangEnvelopeRank _addFightParam = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"addFightParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.GangEnvelopeRank addFightParam
    {
      get { return _addFightParam; }
      set { _addFightParam = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
