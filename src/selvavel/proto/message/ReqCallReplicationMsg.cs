/*
 * Protobuf-net contract with a long atcId, an int skillId and siteId, and a repeated list of
 * SummonHelperPosMsg entries. resCallReplicationMsg also carries atcId, skillId and siteId, but
 * under field numbers 4, 5 and 3 against 1, 2 and 3 here, so values pass between the two only by
 * property, not by field number.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqCallReplicationMsg")]
    public class ReqCallReplicationMsg : global::ProtoBuf.IExtensible
    {
		
        /// <summary>
        /// A long, so ids beyond int range survive; 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"atcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long atcId
        {
            get { return _atcId; }
            set { _atcId = value; }
        }
        private long _atcId;
		
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }
        private int _skillId;
		
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"siteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int siteId
        {
            get { return _siteId; }
            set { _siteId = value; }
        }
        private int _siteId;

        /// <summary>
        /// Written as one field-4 record per entry (tag 0x22), in list order; reading appends
        /// decoded entries to this list in the order they arrive.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SummonHelperPosMsg> _posList = new global::System.Collections.Generic.List<SummonHelperPosMsg>();
        [global::ProtoBuf.ProtoMember(4, Name = @"posList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SummonHelperPosMsg> posList
        {
            get { return _posList; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
		
		
 		
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
