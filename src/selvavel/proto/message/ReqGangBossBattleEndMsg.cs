/*
 * Protobuf-net contract for a request with int id at field 1, string hurt at field 2 and long
 * sysTime at field 3. Numbers equal to 0 are not written.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGangBossBattleEndMsg")]
	public class ReqGangBossBattleEndMsg : IExtensible
	{
		
		private int _id;
		/// <summary>
		/// Starts non-null, so hurt reads as an empty string until it is assigned or filled from
		/// field 2.
		/// </summary>
		private string _hurt = string.Empty;
		private long _sysTime;
		private IExtension extensionObject;

		public ReqGangBossBattleEndMsg() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hurt", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string hurt
		{
			get { return _hurt; }
			set { _hurt = value; }
		}
		/// <summary>
		/// Written as tag byte 24 for field 3, then the value as a varint; a negative value takes
		/// ten bytes.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sysTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long sysTime
		{
			get { return _sysTime; }
			set { _sysTime = value; }
		}
	}
}
