/*
 * Carries an int errorCode, a string context and an int result as protobuf-net fields 1 to 3, each
 * optional.
 */
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"ErrorCodeMsg")]
	public class ErrorCodeMsg : ProtoBuf.IExtensible
	{
		public ErrorCodeMsg() {}
		
		private int _errorCode = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"errorCode", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int errorCode
		{
			get { return _errorCode; }
			set { _errorCode = value; }
		}
		/// <summary>
		/// The field starts as "" and its DefaultValue is "", so an empty context is not written. A
		/// reader gets "" whether the sender left it empty or never set it. When present, the
		/// string is written length-prefixed under tag 0x12.
		/// </summary>
		private string _context = "";
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"context", DataFormat = ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string context
		{
			get { return _context; }
			set { _context = value; }
		}
		/// <summary>
		/// result, like errorCode, is omitted when 0.
		/// </summary>
		private int _result = default(int);
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"result", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
