/*
 * Declares reqGetRecruitAwardMsg, a protobuf-net contract with two optional varint integers,
 * peopleNum under tag 1 and awardId under tag 2, each omitted from the output while it is 0.
 */
namespace selvavel.proto.message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqGetRecruitAwardMsg")]
  public partial class reqGetRecruitAwardMsg : global::ProtoBuf.IExtensible
  {
    public reqGetRecruitAwardMsg() {}

    private int _peopleNum = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"peopleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int peopleNum
    {
      get { return _peopleNum; }
      set { _peopleNum = value; }
    }
    /// <summary>
    /// Example: peopleNum = 3 with awardId = 7 encodes as 08 03 10 07; with peopleNum = 0, only 10
    /// 07 is written.
    /// </summary>
    private int _awardId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardId
    {
      get { return _awardId; }
      set { _awardId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
