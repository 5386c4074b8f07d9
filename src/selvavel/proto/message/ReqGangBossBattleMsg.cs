/*
 * Protobuf-net contract for a request whose only content is the integer id, written as field 1
 * unless it is 0. Unrecognized incoming fields are held in extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGangBossBattleMsg")]
	public class ReqGangBossBattleMsg : IExtensible
	{
		
		private int _id;
		private IExtension extensionObject;

		public ReqGangBossBattleMsg() {}
		/// <summary>
		/// Creates the extension store only when createIfMissing is true; otherwise it returns the
		/// current store, which is null if none exists yet.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
	}
}
