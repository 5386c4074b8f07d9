/*
 * Declares a protobuf-net message of five optional ints at field numbers 1 to 5: oldLv, newLv,
 * recharge, activityRecharge and circleRecharge. Each is skipped on output when it is 0, so a
 * reader gets 0 for any absent member. The contract itself enforces no relation between these
 * values, such as newLv being greater than oldLv. Unknown field numbers are stored and re-emitted.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="synPlayerVipLvMsg")]
	public class synPlayerVipLvMsg : IExtensible
	{
		private int _oldLv;
		/// <summary>
		/// An oldLv of 0 is omitted, so readers see 0 whether it was sent or not.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="oldLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int oldLv
		{
			get { return _oldLv; }
			set { _oldLv = value; }
		}

		private int _newLv;
		/// <summary>
		/// Field 2 decodes independently of field 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="newLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int newLv
		{
			get { return _newLv; }
			set { _newLv = value; }
		}

		private int _recharge;
		/// <summary>
		/// A 32-bit varint: values above int.MaxValue cannot be represented, and negatives take ten
		/// bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="recharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int recharge
		{
			get { return _recharge; }
			set { _recharge = value; }
		}

		private int _activityRecharge;
		/// <summary>
		/// Fields 3, 4 and 5 are three separate ints; the contract neither sums nor checks them
		/// against each other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="activityRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int activityRecharge
		{
			get { return _activityRecharge; }
			set { _activityRecharge = value; }
		}

		private int _circleRecharge;
		/// <summary>
		/// Field 5 is the highest number in use; a new member needs 6 or above.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="circleRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int circleRecharge
		{
			get { return _circleRecharge; }
			set { _circleRecharge = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Unknown fields read from newer data, for example a field 6, are kept here and written
		/// back out.
		/// </summary>
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
