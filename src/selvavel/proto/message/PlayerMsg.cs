/*
 * Declares PlayerMsg, a single protobuf-net contract holding a flat record of 53 optional scalar
 * fields: 42 ints, 3 longs and 8 strings, with no nesting, lists or logic. protobuf-net's
 * Serializer creates it through the parameterless constructor, where the initializers set numbers
 * to 0 and strings to empty. Only fields present on the wire are then overwritten. Values of 0 and
 * "" are never written, so a sparse record costs few bytes. Fields this class does not declare are
 * held in the extension object and written back on the next serialize.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message 
{
	/// <summary>
	/// Tag numbers run from 1 to 48 and then from 50 to 54, leaving 49 unused. Decoding matches
	/// fields by number alone, so the gap shifts nothing, but any added field must use a number the
	/// peer agrees on.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerMsg")]
	public class PlayerMsg: IExtensible
	{
		/// <summary>
		/// The Serializer needs this public parameterless constructor; the field initializers run
		/// before any wire data is applied.
		/// </summary>
		public PlayerMsg() {}

		/// <summary>
		/// Tags 1 to 15 get a one-byte field key, because the key is the tag shifted left by three
		/// with the wire type in the low bits. For example, tag 1 with the varint type gives key 8.
		/// </summary>
		private int _userId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int userId
		{
			get { return _userId; }
			set { _userId = value; }
		}
		/// <summary>
		/// Every int setter accepts any value, including negatives; nothing here ties gold, diamond
		/// or other balances to a range.
		/// </summary>
		private int _gold = default(int);
		/// <summary>
		/// With TwosComplement, a gold of -1 is sign-extended and written as ten varint bytes,
		/// while 100 takes one byte after the key.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		/// <summary>
		/// The exp field just below is a long, so it can exceed int.MaxValue, which level cannot.
		/// </summary>
		private int _level = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private long _exp = default(long);
		/// <summary>
		/// Encoded as a 64-bit varint: an exp of 300 becomes key 32 followed by the two bytes 0xAC
		/// 0x02, three bytes in all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		/// <summary>
		/// Initialized to empty rather than null, so a reader that finds no tag 5 gets "" back. A
		/// null set before writing is also skipped and reads back as "".
		/// </summary>
		private string _name = string.Empty;
		/// <summary>
		/// Strings use wire type 2: key 42 (5 shifted left by three, plus 2), then a length varint,
		/// then the UTF-8 bytes. So "abc" takes five bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _skillPoint = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"skillPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skillPoint
		{
			get { return _skillPoint; }
			set { _skillPoint = value; }
		}
		private int _diamond = default(int);
		/// <summary>
		/// The tag 7 key is 56. A diamond of 127 still fits in one value byte, while 128 needs two.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}
		private int _enargy = default(int);
		/// <summary>
		/// Spelled enargy as in the schema Name. Renaming the property alone would not change the
		/// bytes, since only tag 8 is sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"enargy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int enargy
		{
			get { return _enargy; }
			set { _enargy = value; }
		}
		private int _vipLv = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vipLv
		{
			get { return _vipLv; }
			set { _vipLv = value; }
		}
		private int _buyEnargyTimes = default(int);
		/// <summary>
		/// Uses the spelling enargy here, unlike buyEnergyTimes in SynDailyDataMsg. The two belong
		/// to different contracts, and protobuf-net does not match fields by name.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"buyEnargyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buyEnargyTimes
		{
			get { return _buyEnargyTimes; }
			set { _buyEnargyTimes = value; }
		}
		private int _exchangeGoldTimes = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"exchangeGoldTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int exchangeGoldTimes
		{
			get { return _exchangeGoldTimes; }
			set { _exchangeGoldTimes = value; }
		}
		private int _signTimes = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"signTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int signTimes
		{
			get { return _signTimes; }
			set { _signTimes = value; }
		}
		/// <summary>
		/// This is an int, not a long, and how it encodes a date is left to the code that fills it.
		/// </summary>
		private int _signDate = default(int);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"signDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int signDate
		{
			get { return _signDate; }
			set { _signDate = value; }
		}
		private int _store = default(int);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"store", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int store
		{
			get { return _store; }
			set { _store = value; }
		}
		private int _enargyTime = default(int);
		/// <summary>
		/// Tag 15 is the highest number that still fits a one-byte key, since 15 shifted left by
		/// three is 120.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"enargyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int enargyTime
		{
			get { return _enargyTime; }
			set { _enargyTime = value; }
		}
		private int _reputation = default(int);
		/// <summary>
		/// From tag 16 on, keys take two bytes, because 16 shifted left by three is 128, which
		/// overflows one varint byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"reputation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int reputation
		{
			get { return _reputation; }
			set { _reputation = value; }
		}
		/// <summary>
		/// As an int, this holds at most 2,147,483,647, and a negative value takes ten bytes.
		/// </summary>
		private int _recharge = default(int);
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"recharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int recharge
		{
			get { return _recharge; }
			set { _recharge = value; }
		}
		private string _vipGift = string.Empty;
		/// <summary>
		/// This class does not parse the text; whatever the sender puts here passes through
		/// unchanged, and an empty string is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"vipGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string vipGift
		{
			get { return _vipGift; }
			set { _vipGift = value; }
		}
		private int _siteId = default(int);
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"siteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int siteId
		{
			get { return _siteId; }
			set { _siteId = value; }
		}
		private int _type = default(int);
		/// <summary>
		/// Several contracts in this namespace have a type member, each with its own tag; here it
		/// is tag 20.
		/// </summary>
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private long _uuID = default(long);
		/// <summary>
		/// This is the second long field. Tag 21 gives key 168, a two-byte varint, so a non-zero
		/// uuID costs two key bytes plus up to ten value bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"uuID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long uuID
		{
			get { return _uuID; }
			set { _uuID = value; }
		}
		private string _headIcon = string.Empty;
		/// <summary>
		/// As a string at tag 22, its key is 178 (22 shifted left by three, plus 2), which takes
		/// two bytes before the length.
		/// </summary>
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string headIcon
		{
			get { return _headIcon; }
			set { _headIcon = value; }
		}
		private int _fightCapacity = default(int);
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"fightCapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fightCapacity
		{
			get { return _fightCapacity; }
			set { _fightCapacity = value; }
		}
		private int _isFirstLogin = default(int);
		/// <summary>
		/// Held as an int, not a bool, so any non-zero value survives a round trip unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"isFirstLogin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isFirstLogin
		{
			get { return _isFirstLogin; }
			set { _isFirstLogin = value; }
		}
		/// <summary>
		/// Like the other strings, this is never null after construction unless a caller assigns
		/// null, and protobuf-net then skips it when writing.
		/// </summary>
		private string _noviceProcess = string.Empty;
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"noviceProcess", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string noviceProcess
		{
			get { return _noviceProcess; }
			set { _noviceProcess = value; }
		}
		private int _isRecruit = default(int);
		[global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"isRecruit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isRecruit
		{
			get { return _isRecruit; }
			set { _isRecruit = value; }
		}
		private long _sysCurrentTime = default(long);
		/// <summary>
		/// This has the same name and type as SynDailyDataMsg.sysCurrentTime but a different tag:
		/// 27 here against 6 there. The two contracts are decoded independently, so the numbers
		/// need not match.
		/// </summary>
		[global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"sysCurrentTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long sysCurrentTime
		{
			get { return _sysCurrentTime; }
			set { _sysCurrentTime = value; }
		}
		private int _magicStone = default(int);
		[global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"magicStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int magicStone
		{
			get { return _magicStone; }
			set { _magicStone = value; }
		}
		private int _repairTimes = default(int);
		[global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"repairTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int repairTimes
		{
			get { return _repairTimes; }
			set { _repairTimes = value; }
		}
		private int _isRankNature = default(int);
		[global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"isRankNature", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isRankNature
		{
			get { return _isRankNature; }
			set { _isRankNature = value; }
		}
		private int _isMonthCard = default(int);
		[global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"isMonthCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isMonthCard
		{
			get { return _isMonthCard; }
			set { _isMonthCard = value; }
		}
		/// <summary>
		/// isMonthCard and overplusDay are separate fields, and the class does not check that one
		/// implies the other.
		/// </summary>
		private int _overplusDay = default(int);
		[global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"overplusDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int overplusDay
		{
			get { return _overplusDay; }
			set { _overplusDay = value; }
		}
		private string _firstStr = string.Empty;
		/// <summary>
		/// firstStr and firstGift are adjacent strings at tags 33 and 34. Each is length-prefixed
		/// on its own, so a long firstStr does not affect how firstGift is read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"firstStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string firstStr
		{
			get { return _firstStr; }
			set { _firstStr = value; }
		}
		private string _firstGift = string.Empty;
		[global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"firstGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string firstGift
		{
			get { return _firstGift; }
			set { _firstGift = value; }
		}
		private int _activityRecharge = default(int);
		/// <summary>
		/// activityRecharge and activityConsume are separate counters. A reader gets 0 for either
		/// one whether the sender left it at 0 or omitted it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"activityRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int activityRecharge
		{
			get { return _activityRecharge; }
			set { _activityRecharge = value; }
		}
		private int _activityConsume = default(int);
		[global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"activityConsume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int activityConsume
		{
			get { return _activityConsume; }
			set { _activityConsume = value; }
		}
		private int _getPresentTimes = default(int);
		[global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"getPresentTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int getPresentTimes
		{
			get { return _getPresentTimes; }
			set { _getPresentTimes = value; }
		}
		private int _buyChaosTimes = default(int);
		[global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"buyChaosTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buyChaosTimes
		{
			get { return _buyChaosTimes; }
			set { _buyChaosTimes = value; }
		}
		private int _buyEssenceTimes = default(int);
		[global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"buyEssenceTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buyEssenceTimes
		{
			get { return _buyEssenceTimes; }
			set { _buyEssenceTimes = value; }
		}
		private int _seasonDay = default(int);
		[global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"seasonDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int seasonDay
		{
			get { return _seasonDay; }
			set { _seasonDay = value; }
		}
		private string _seasonGift = string.Empty;
		/// <summary>
		/// The text is kept as sent. An empty seasonGift is not written, so a reader keeps its own
		/// empty initializer.
		/// </summary>
		[global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"seasonGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string seasonGift
		{
			get { return _seasonGift; }
			set { _seasonGift = value; }
		}
		private int _circleRecharge = default(int);
		[global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"circleRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int circleRecharge
		{
			get { return _circleRecharge; }
			set { _circleRecharge = value; }
		}
		private int _essence = default(int);
		[global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"essence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int essence
		{
			get { return _essence; }
			set { _essence = value; }
		}
		private string _vipLottery = string.Empty;
		[global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"vipLottery", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string vipLottery
		{
			get { return _vipLottery; }
			set { _vipLottery = value; }
		}
		private int _action = default(int);
		/// <summary>
		/// Like enargy and enargyTime, action and actionTime are two ints, here at tags 45 and 46,
		/// and both need two-byte keys.
		/// </summary>
		[global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int action
		{
			get { return _action; }
			set { _action = value; }
		}
		private int _actionTime = default(int);
		[global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"actionTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int actionTime
		{
			get { return _actionTime; }
			set { _actionTime = value; }
		}
		private int _soulPoint = default(int);
		[global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"soulPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int soulPoint
		{
			get { return _soulPoint; }
			set { _soulPoint = value; }
		}
		private int _isGetsoul = default(int);
		[global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"isGetsoul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isGetsoul
		{
			get { return _isGetsoul; }
			set { _isGetsoul = value; }
		}
		private int _score = default(int);
		/// <summary>
		/// Numbering resumes at 50 after 48. A reader that meets tag 49 from another peer stores it
		/// in the extension object instead of failing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		private int _equipQualityMax = default(int);
		[global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"equipQualityMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equipQualityMax
		{
			get { return _equipQualityMax; }
			set { _equipQualityMax = value; }
		}
		private int _godEquipQualityMax = default(int);
		/// <summary>
		/// godEquipQualityMax is tag 52, whose key of 416 needs two bytes, as does every tag from
		/// 16 to 2047.
		/// </summary>
		[global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"godEquipQualityMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int godEquipQualityMax
		{
			get { return _godEquipQualityMax; }
			set { _godEquipQualityMax = value; }
		}
		private int _stoneQualityMax = default(int);
		[global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"stoneQualityMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int stoneQualityMax
		{
			get { return _stoneQualityMax; }
			set { _stoneQualityMax = value; }
		}
		private int _heroQualityMax = default(int);
		/// <summary>
		/// The four QualityMax fields at tags 51 to 54 are independent ints, and nothing here
		/// compares or orders them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"heroQualityMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroQualityMax
		{
			get { return _heroQualityMax; }
			set { _heroQualityMax = value; }
		}
		/// <summary>
		/// Stays null until protobuf-net needs it. On reading, any tag this class lacks, such as
		/// 49, is kept here and written back on the next serialize, so passing a record through
		/// this class does not drop unknown fields.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// This explicit interface implementation is reached only through IExtensible, and
		/// Extensible.GetExtensionObject allocates the object only when createIfMissing is true.
		/// </summary>
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
