/*
 * Protobuf-net contract for a request holding one integer, position, as field 1. Fields the reader
 * does not know are kept in the extension object and written back on re-serialize.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqAwardPracticeMsg")]
	public class ReqAwardPracticeMsg : IExtensible
	{
		
		private int _position;
		private IExtension extensionObject;

		public ReqAwardPracticeMsg() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// A position of 5 goes out as tag byte 8 then 5, while 0 equals the default and is
			/// omitted.
			/// </summary>
			[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int position
		{
			get { return _position; }
			set { _position = value; }
		}
	}
}
