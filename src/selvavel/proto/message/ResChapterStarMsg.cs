/*
 * Holds a protobuf-net message with two repeated fields: tag 1 posList of RewardMsg and tag 2
 * chapterStarReward of ChapterStarInfoMsg. Both lists are created empty and have no setters, so
 * deserialization adds items into them, and a field absent from the wire leaves an empty list
 * rather than null.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResChapterStarMsg")]
  public partial class ResChapterStarMsg : global::ProtoBuf.IExtensible
  {
    public ResChapterStarMsg() {}

    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg> _posList = new global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"posList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.RewardMsg> posList
    {
      get { return _posList; }
    }
    private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.ChapterStarInfoMsg> _chapterStarReward = new global::System.Collections.Generic.List<global::selvavel.proto.message.ChapterStarInfoMsg>();
    [global::ProtoBuf.ProtoMember(2, Name=@"chapterStarReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::selvavel.proto.message.ChapterStarInfoMsg> chapterStarReward
    {
      get { return _chapterStarReward; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// When createIfMissing is true, this creates on first use the store protobuf-net uses for
    /// fields with unknown tags, so those fields are kept and written out again on reserialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
