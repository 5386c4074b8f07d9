/*
 * Protobuf-net contract for a nested message with seven optional numeric fields. It has int id,
 * baseId, life, avgLevel, type and playerId at tags 1 to 4, 6 and 7, and long createDate at tag 5.
 * The boss call and battle responses embed it as bossInfo. Every field is a varint that is skipped
 * when 0, and fields this class does not declare are kept in extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncGangBossInfoMsg")]
	public class SyncGangBossInfoMsg : IExtensible
	{
		
		private int _id;
		private int _baseId;
		private int _life;
		private int _avgLevel;
		/// <summary>
		/// The tag byte for field 5 is 40, so a value of 1000 is written as 40, 0xE8, 0x07.
		/// </summary>
		private long _createDate;
		private int _type;
		private int _playerId;
		private IExtension extensionObject;

		public SyncGangBossInfoMsg() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"baseId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int baseId
		{
			get { return _baseId; }
			set { _baseId = value; }
		}
		/// <summary>
		/// A life of 0 is not written, so a decoded 0 may mean either zero or absent.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int life
		{
			get { return _life; }
			set { _life = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"avgLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int avgLevel
		{
			get { return _avgLevel; }
			set { _avgLevel = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"createDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long createDate
		{
			get { return _createDate; }
			set { _createDate = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// The tag byte for field 7 is 56. A value of -5 would cost ten bytes after it, since
		/// TwosComplement sign-extends negatives.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
	}
	
}
