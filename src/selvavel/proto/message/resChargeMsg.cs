/*
 * Declares a protobuf-net message of six optional fields: ints result, isMonthCard, diamond,
 * amount and cardDay at field numbers 1 and 3 to 6, and a string isFirstCharge at field 2. Each
 * member is left off the wire when it equals its default, either 0 or "". So a reader gets the
 * default for every absent field and cannot distinguish it from an explicit default. Unknown field
 * numbers are stored and written back.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="resChargeMsg")]
	public class resChargeMsg : IExtensible
	{
		private int _result;
		/// <summary>
		/// A result of 0 is omitted like any other default value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}

		private string _isFirstCharge = string.Empty;
		/// <summary>
		/// isFirstCharge is a string, not a bool or int, so it is encoded as length-prefixed UTF-8.
		/// Starting at string.Empty means it reads as "" when absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="isFirstCharge", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string isFirstCharge
		{
			get { return _isFirstCharge; }
			set { _isFirstCharge = value; }
		}

		private int _isMonthCard;
		/// <summary>
		/// isMonthCard is an int on the wire, so any int value is accepted, not just 0 and 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="isMonthCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isMonthCard
		{
			get { return _isMonthCard; }
			set { _isMonthCard = value; }
		}

		private int _diamond;
		/// <summary>
		/// diamond and amount are separate fields, 4 and 5; a reader fills each only from its own
		/// number.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}

		private int _amount;
		/// <summary>
		/// A 32-bit varint: an amount of 300 takes two bytes, since it exceeds 127.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int amount
		{
			get { return _amount; }
			set { _amount = value; }
		}

		private int _cardDay;
		/// <summary>
		/// Field 6 is the highest number in this contract; a new member needs 7 or above.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="cardDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cardDay
		{
			get { return _cardDay; }
			set { _cardDay = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
