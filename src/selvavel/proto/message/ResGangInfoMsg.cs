/*
 * Defines a protobuf-net message combining one nested GangInfoMsg under tag 1 with a repeated list
 * of GangMenberInfoMsg entries under tag 2. Both are written as sub-messages and rebuilt as new
 * objects when read.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGangInfoMsg")]
  public partial class ResGangInfoMsg : global::ProtoBuf.IExtensible
  {
    public ResGangInfoMsg() {}

    /// <summary>
    /// Starts null and is not written while null, so readers must allow gangInfo to be null after
    /// decoding.
    /// </summary>
    private global::selvavel.proto.message.GangInfoMsg _gangInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gangInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.GangInfoMsg gangInfo
    {
      get { return _gangInfo; }
      set { _gangInfo = value; }
    }
    /// <summary>
    /// Filled in place through the getter. Entries keep the order they were written in.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.GangMenberInfoMsg> _menbers = new global::System.Collections.Generic.List<global::selvavel.proto.message.GangMenberInfoMsg>();
    [global::ProtoBuf.ProtoMember(2, Name=@"menbers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.GangMenberInfoMsg> menbers
    {
      get { return _menbers; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
