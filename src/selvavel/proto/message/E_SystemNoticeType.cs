/*
 * Lists the two system notice kinds, each carried on the wire as its integer value 1 or 2.
 */
namespace selvavel.proto.message
{
  [global::ProtoBuf.ProtoContract(Name=@"E_SystemNoticeType")]
  public enum E_SystemNoticeType
  {
    [global::ProtoBuf.ProtoEnum(Name=@"sys_public_notice", Value=1)]
    sys_public_notice = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"sys_self_notice", Value=2)]
    sys_self_notice = 2
  }
}
