/*
 * Reports one player's hurt value, with the player's id and name, as protobuf fields 1 to 3.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamHurtMsg")]
  public partial class TeamHurtMsg : global::ProtoBuf.IExtensible
  {
    public TeamHurtMsg() {}

    /// <summary>
    /// player_id keeps its underscore in both the property and the contract name. The wire identity
    /// is only field number 1.
    /// </summary>
    private int _player_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    /// <summary>
    /// name defaults to empty and is skipped when empty.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// hurt is an int32 varint, and a zero value is omitted. A value beyond int32 range cannot be
    /// held here, so totals must fit in int32 before assignment.
    /// </summary>
    private int _hurt = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
