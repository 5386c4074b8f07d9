/*
 * Protobuf-net contract with seven optional scalars: the ints otcSkillId, posX, posY, myPlayerId
 * and mySiteId, a long UId and an int HP. Each is written as a plain varint only when it differs
 * from 0, and unknown fields round-trip through the extension object.
 */
using System;
using ProtoBuf;

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResOtcWallMsg")]
    public class ResOtcWallMsg : global::ProtoBuf.IExtensible
    {	
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"otcSkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int otcSkillId
        {
            get { return _otcSkillId; }
            set { _otcSkillId = value; }
        }
        private int _otcSkillId;
        
        /// <summary>
        /// posX and posY are TwosComplement ints, so a negative coordinate costs ten bytes while 0
        /// costs none; a position of (0, 0) leaves both fields off the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"posX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int posX
        {
            get { return _posX; }
            set { _posX = value; }
        }
        private int _posX;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"posY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int posY
        {
            get { return _posY; }
            set { _posY = value; }
        }
        private int _posY;
		
        /// <summary>
        /// myPlayerId and mySiteId sit at fields 4 and 5, after the position; protobuf-net writes
        /// members in field-number order, not in declaration order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"myPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int myPlayerId
        {
            get { return _myPlayerId; }
            set { _myPlayerId = value; }
        }
        private int _myPlayerId;
		
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"mySiteId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mySiteId
        {
            get { return _mySiteId; }
            set { _mySiteId = value; }
        }
        private int _mySiteId;
		
        /// <summary>
        /// The wire name keeps the casing "UId"; protobuf-net matches the field by number 6, so the
        /// name matters only to schema output.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"UId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long UId
        {
            get { return _UId; }
            set { _UId = value; }
        }
        private long _UId;
		
        /// <summary>
        /// An HP of 250 encodes as tag 0x38 followed by 0xFA 0x01; an HP of 0 is not written and
        /// reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"HP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int HP
        {
            get { return _HP; }
            set { _HP = value; }
        }
        private int _HP;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
