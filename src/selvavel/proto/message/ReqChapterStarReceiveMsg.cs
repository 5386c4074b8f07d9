/*
 * Request body with three ints, playerId, chapterId and receiveStar, at protobuf-net tags 1 to 3;
 * a reader fills them in whatever order the fields arrive on the wire.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChapterStarReceiveMsg")]
  public partial class ReqChapterStarReceiveMsg : global::ProtoBuf.IExtensible
  {
    public ReqChapterStarReceiveMsg() {}

    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private int _chapterId = default(int);
    /// <summary>
    /// Changing tag 2 would make a peer using the existing numbering misread or drop this value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chapterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chapterId
    {
      get { return _chapterId; }
      set { _chapterId = value; }
    }
    private int _receiveStar = default(int);
    /// <summary>
    /// A receiveStar of 0 is not written because it equals the DefaultValue; 5 encodes as one byte
    /// after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"receiveStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int receiveStar
    {
      get { return _receiveStar; }
      set { _receiveStar = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
