/// <summary>
/// Explicit values let tags be matched by number; None = -1 keeps 0 free for LifeMember.
/// </summary>
public enum WelfareTag
{
    None = -1,
    LifeMember = 0, // 终生会员
    GrowFund = 1, // 成长基金
    CheckIn = 2, // 签到
    MonthCard = 3, // 月卡
    DailyDouble = 4, // 每日双倍
    Energy = 5, // 体力赠送
    Recruit = 6, // 招募英雄
    InLineAward = 7, // 排队礼包
    VipDaily = 8, // Vip每日领取
    SuperCornucopia = 9, // 超级聚宝盆
    DailyLottery = 10, // 每日一抽
}
