/*
 * Carries three strings, oldName, newName and password, as optional protocol buffer fields 1 to 3.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBindUserMsg")]
  public partial class ReqBindUserMsg : global::ProtoBuf.IExtensible
  {
    public ReqBindUserMsg() {}

    /// <summary>
    /// oldName and newName are independent strings, with no check that they differ or are
    /// non-empty. Each is written as length-prefixed UTF-8 bytes.
    /// </summary>
    private string _oldName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"oldName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string oldName
    {
      get { return _oldName; }
      set { _oldName = value; }
    }
    private string _newName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"newName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string newName
    {
      get { return _newName; }
      set { _newName = value; }
    }
    private string _password = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string password
    {
      get { return _password; }
      set { _password = value; }
    }
    /// <summary>
    /// Keeps fields this class does not declare, so a read-then-write cycle preserves them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
