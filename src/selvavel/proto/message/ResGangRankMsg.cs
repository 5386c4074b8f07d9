/*
 * Protobuf-net contract for a response with a repeated GangRankMsg list, randks, at field 1 and
 * one more GangRankMsg, selfRandk, at field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResGangRankMsg")]
    public class ResGangRankMsg : IExtensible
    {
		
        private GangRankMsg _selfRandk;
        private IExtension extensionObject;
        /// <summary>
        /// Never null; each field-1 entry read from the wire is appended in arrival order.
        /// </summary>
        private readonly List<GangRankMsg> _randks = new List<GangRankMsg>();

        [global::ProtoBuf.ProtoMember(1, Name = @"randks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GangRankMsg> randks {
            get { return _randks; }
        }
  
		/// <summary>
		/// Unlike the list, this single entry can be null. A null is not written and stays null on
		/// read.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"selfRandk", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public GangRankMsg selfRandk
		{
			get { return _selfRandk; }
			set { _selfRandk = value; }
		}
	    public ResGangRankMsg() {}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
