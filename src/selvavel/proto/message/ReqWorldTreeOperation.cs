/*
 * Request contract with three integers and one nested reqRecordNoviceProcessMsg, encoded by
 * protobuf-net under tags 1 to 4. The integer fields use varint encoding, and the nested message
 * is written as a length-delimited sub-message only when it is not null.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqWorldTreeOperation")]
  public partial class ReqWorldTreeOperation : global::ProtoBuf.IExtensible
  {
    public ReqWorldTreeOperation() {}

    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private int _operationType = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"operationType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int operationType
    {
      get { return _operationType; }
      set { _operationType = value; }
    }
    /// <summary>
    /// Null by default. When it is null the tag 3 entry is skipped entirely on write, and reading a
    /// message without it leaves this null, so readers must check it before dereferencing.
    /// </summary>
    private global::selvavel.proto.message.reqRecordNoviceProcessMsg _noviceProcess = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"noviceProcess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::selvavel.proto.message.reqRecordNoviceProcessMsg noviceProcess
    {
      get { return _noviceProcess; }
      set { _noviceProcess = value; }
    }
    /// <summary>
    /// friendId as tag 4 has the key byte (4 &lt;&lt; 3) | 0 = 0x20, and a value of 0 is not
    /// written.
    /// </summary>
    private int _friendId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"friendId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int friendId
    {
      get { return _friendId; }
      set { _friendId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
