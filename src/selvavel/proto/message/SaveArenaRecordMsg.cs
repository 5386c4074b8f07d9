/*
 * Bundles an instanceId and groupId, both optional ints skipped at 0, with an ordered fightList of
 * FightBackMsg entries under tag 3. ResArenaRecordMsg carries the same entry type under tag 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace selvavel.proto.message
{
	[global::System.Serializable, ProtoContract(Name=@"SaveArenaRecordMsg")]
	public partial class SaveArenaRecordMsg : global::ProtoBuf.IExtensible
	{
		public SaveArenaRecordMsg() {}
		
		private int _instanceId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"instanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int instanceId
		{
			get { return _instanceId; }
			set { _instanceId = value; }
		}
		private int _groupId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"groupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int groupId
		{
			get { return _groupId; }
			set { _groupId = value; }
		}
		/// <summary>
		/// Has no setter, so callers fill it with Add; each entry is written as a length-delimited
		/// FightBackMsg in list order, and an empty list adds no bytes.
		/// </summary>
		private readonly List<FightBackMsg> _fightList = new List<FightBackMsg>();
		[global::ProtoBuf.ProtoMember(3, Name=@"fightList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<FightBackMsg> fightList
		{
			get { return _fightList; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
