/*
 * Protobuf-net contract with three optional ints, type, leftTime and costFatePower, carried in the
 * repeated field 4 of PlayerFightObjectInfoMsg.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SyncPlayerDetailMsg")]
    public class SyncPlayerDetailMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A type of 0 is not written, so whatever the program takes 0 to mean also applies when
        /// the field is missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _type;
		
        /// <summary>
        /// A TwosComplement varint, so a negative leftTime costs ten bytes and 0 costs none.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int leftTime
        {
            get { return _leftTime; }
            set { _leftTime = value; }
        }
        private int _leftTime;
		
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"costFatePower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int costFatePower
        {
            get { return _costFatePower; }
            set { _costFatePower = value; }
        }
        private int _costFatePower;
        /// <summary>
        /// Null until an unknown field is read or the IExtensible member is asked to create it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
