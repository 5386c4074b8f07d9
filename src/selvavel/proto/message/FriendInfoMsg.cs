/*
 * Protobuf-net contract holding one friend record as nineteen optional fields: fifteen ints and
 * two longs written as plain varints, and two strings. Every field declares its type's default as
 * DefaultValue, so zeros and empty strings are left off the wire and the reader keeps its own
 * initial values for them. Fields read from the wire that match none of these members are kept in
 * the extension object and written back when the object is serialized again.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FriendInfoMsg")]
    public class FriendInfoMsg : global::ProtoBuf.IExtensible
    {

		/// <summary>
		/// Like every number here it uses TwosComplement, so values 1 to 127 take one byte after
		/// the tag while any negative value takes ten.
		/// </summary>
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
    
		private int _playerIdA;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerIdA", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerIdA
		{
			get { return _playerIdA; }
			set { _playerIdA = value; }
		}
    
		private int _playerIdB;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerIdB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerIdB
		{
			get { return _playerIdB; }
			set { _playerIdB = value; }
		}
    
		/// <summary>
		/// The wire numbers put B before A (presentB 4, presentA 5, recruitB 6, recruitA 7); peers
		/// match on these numbers, not on the names, so a rename must keep them as they are.
		/// </summary>
		private int _presentB;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"presentB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int presentB
		{
			get { return _presentB; }
			set { _presentB = value; }
		}
    
		private int _presentA;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"presentA", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int presentA
		{
			get { return _presentA; }
			set { _presentA = value; }
		}
    
		private int _recruitB;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"recruitB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int recruitB
		{
			get { return _recruitB; }
			set { _recruitB = value; }
		}
    
		private int _recruitA;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"recruitA", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int recruitA
		{
			get { return _recruitA; }
			set { _recruitA = value; }
		}
    
		private int _state;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
    
		private int _friendLv;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"friendLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int friendLv
		{
			get { return _friendLv; }
			set { _friendLv = value; }
		}
    
		/// <summary>
		/// An empty name equals the DefaultValue and is skipped on write; a non-empty one goes out
		/// as tag 0x52, a length varint and the UTF-8 bytes, so "abc" costs five bytes.
		/// </summary>
		private string _friendName = string.Empty;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"friendName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string friendName
		{
			get { return _friendName; }
			set { _friendName = value; }
		}

		private int _friendVipLv;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"friendVipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int friendVipLv
		{
			get { return _friendVipLv; }
			set { _friendVipLv = value; }
		}
    
		/// <summary>
		/// Starts as string.Empty, so a message that omits field 12 still reads back as an empty
		/// string.
		/// </summary>
		private string _friendHeadIcon = string.Empty;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"friendHeadIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string friendHeadIcon
		{
			get { return _friendHeadIcon; }
			set { _friendHeadIcon = value; }
		}

		private int _friendLoginDays;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"friendLoginDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int friendLoginDays
		{
			get { return _friendLoginDays; }
			set { _friendLoginDays = value; }
		}
    
		private int _friendCharge;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"friendCharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int friendCharge
		{
			get { return _friendCharge; }
			set { _friendCharge = value; }
		}
    
		/// <summary>
		/// Field 15 is the last one whose tag fits in one byte: (15 &lt;&lt; 3) | 0 = 120.
		/// </summary>
		private int _presentFTimes;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"presentFTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int presentFTimes
		{
			get { return _presentFTimes; }
			set { _presentFTimes = value; }
		}

		/// <summary>
		/// From field 16 on, the tag needs two bytes: (16 &lt;&lt; 3) | 0 = 128, written as 0x80
		/// 0x01.
		/// </summary>
		private int _presentMTimes;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"presentMTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int presentMTimes
		{
			get { return _presentMTimes; }
			set { _presentMTimes = value; }
		}
    
		/// <summary>
		/// Stored as a long, so values beyond int range survive the round trip; 0 is not written.
		/// </summary>
		private long _lastOnlineTime;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"lastOnlineTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long lastOnlineTime
		{
			get { return _lastOnlineTime; }
			set { _lastOnlineTime = value; }
		}
    
		private long _worldTreeTime;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"worldTreeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long worldTreeTime
		{
			get { return _worldTreeTime; }
			set { _worldTreeTime = value; }
		}
    
		/// <summary>
		/// Although named like a flag, this is an int, so any value round-trips, not only 0 and 1;
		/// 0 is not written.
		/// </summary>
		private int _isHaveChatInfo;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"isHaveChatInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isHaveChatInfo
		{
			get { return _isHaveChatInfo; }
			set { _isHaveChatInfo = value; }
		}
		/// <summary>
		/// Holds fields read from the wire that match none of the nineteen members; it stays null
		/// until the extension helper creates it.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface member, reachable only through IExtensible; protobuf-net calls it
		/// with createIfMissing true when it meets an unknown field, which lazily fills
		/// extensionObject.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
