/*
 * Protobuf-net contract for a request holding one integer, playerId, as field 1, with an extension
 * object for undeclared fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqPracticeInfoMsg")]
	public class ReqPracticeInfoMsg : IExtensible
	{
		
		private int _playerId;
		private IExtension extensionObject;

		public ReqPracticeInfoMsg() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// A value of -1 is sign-extended under TwosComplement and takes ten bytes after the
			/// tag.
			/// </summary>
			[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
	}
}
