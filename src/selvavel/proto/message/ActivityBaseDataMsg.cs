/*
 * Holds one payload that groups many lists of activity records, each list a repeated protobuf
 * field of a record type from this namespace, plus one optional nested turntableDataMsg.
 * protobuf-net reads and writes it through the ProtoContract and ProtoMember attributes, and the
 * tag numbers 1 to 17, not the property names, identify each field on the wire. Every list is
 * created with the object and exposed by a getter only, so callers fill it with Add and never
 * assign a new list. Fields that are not recognized while reading are kept in the extension object
 * and written back out on the next serialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

#pragma warning disable 1591

namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityBaseDataMsg")]
    public partial class ActivityBaseDataMsg : global::ProtoBuf.IExtensible {
        
        /// <summary>
        /// Tag 1 is a repeated field: each chargeDataMsg element is written as its own
        /// length-prefixed entry under tag 1. An empty list therefore writes nothing and reads back
        /// as an empty list, not null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.chargeDataMsg> _dailyCharge = new global::System.Collections.Generic.List<global::selvavel.proto.message.chargeDataMsg>();
        [global::ProtoBuf.ProtoMember(1, Name=@"dailyCharge", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.chargeDataMsg> dailyCharge {
            // Because the backing field is readonly, deserializing into an existing instance
            // appends the decoded entries to whatever the list already holds, so clear it first
            // when reusing an object.
            get { return _dailyCharge; }
        }
  
        /// <summary>
        /// Tags 2, 3 and 7 reuse the chargeDataMsg record type. These lists are told apart on the
        /// wire only by their tag, so swapping tag numbers between them would silently move data
        /// from one list to another.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.chargeDataMsg> _consumeAward = new global::System.Collections.Generic.List<global::selvavel.proto.message.chargeDataMsg>();
        [global::ProtoBuf.ProtoMember(2, Name=@"consumeAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.chargeDataMsg> consumeAward {
            get { return _consumeAward; }
        }
  
        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.chargeDataMsg> _chargeAward = new global::System.Collections.Generic.List<global::selvavel.proto.message.chargeDataMsg>();
        [global::ProtoBuf.ProtoMember(3, Name=@"chargeAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.chargeDataMsg> chargeAward {
            get { return _chargeAward; }
        }
  
        /// <summary>
        /// Unlike the lists, this nested message starts as null. It stays null after reading when
        /// tag 4 is absent, so readers must check it before touching its config or rank. Setting it
        /// to null leaves tag 4 out of the output.
        /// </summary>
        private global::selvavel.proto.message.turntableDataMsg _turntableAward = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"turntableAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::selvavel.proto.message.turntableDataMsg turntableAward
        {
            get { return _turntableAward; }
            set { _turntableAward = value; }
        }
        
        /// <summary>
        /// Tags 5 and 6 carry taskDataMsg records rather than chargeDataMsg, so both ends must
        /// agree on the element type as well as the tag.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.taskDataMsg> _holidayAward = new global::System.Collections.Generic.List<global::selvavel.proto.message.taskDataMsg>();
        [global::ProtoBuf.ProtoMember(5, Name=@"holidayAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.taskDataMsg> holidayAward {
            get { return _holidayAward; }
        }
  
        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.taskDataMsg> _exchangeAward = new global::System.Collections.Generic.List<global::selvavel.proto.message.taskDataMsg>();
        [global::ProtoBuf.ProtoMember(6, Name=@"exchangeAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.taskDataMsg> exchangeAward {
            get { return _exchangeAward; }
        }
  
        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.chargeDataMsg> _onlineAward = new global::System.Collections.Generic.List<global::selvavel.proto.message.chargeDataMsg>();
        [global::ProtoBuf.ProtoMember(7, Name=@"onlineAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.chargeDataMsg> onlineAward {
            get { return _onlineAward; }
        }
  
        /// <summary>
        /// Tags 8 and 9 hold MoneyTreeDataMsg and TreasureHouseDataMsg entries. Any change to those
        /// record types also changes what is read here.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.MoneyTreeDataMsg> _moneyTree = new global::System.Collections.Generic.List<global::selvavel.proto.message.MoneyTreeDataMsg>();
        [global::ProtoBuf.ProtoMember(8, Name=@"moneyTree", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.MoneyTreeDataMsg> moneyTree {
            get { return _moneyTree; }
        }
  
        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.TreasureHouseDataMsg> _treasureHouse = new global::System.Collections.Generic.List<global::selvavel.proto.message.TreasureHouseDataMsg>();
        [global::ProtoBuf.ProtoMember(9, Name=@"treasureHouse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.TreasureHouseDataMsg> treasureHouse {
            get { return _treasureHouse; }
        }
  
        /// <summary>
        /// Tags 10 to 17 follow the same repeated pattern, and each element type must itself be a
        /// ProtoContract for protobuf-net to serialize it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.SevenRechargeDataMsg> _sevenRecharge = new global::System.Collections.Generic.List<global::selvavel.proto.message.SevenRechargeDataMsg>();
        [global::ProtoBuf.ProtoMember(10, Name=@"sevenRecharge", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.SevenRechargeDataMsg> sevenRecharge {
            get { return _sevenRecharge; }
        }
  
        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.DailyHalfDataMsg> _dailyHalf = new global::System.Collections.Generic.List<global::selvavel.proto.message.DailyHalfDataMsg>();
        [global::ProtoBuf.ProtoMember(11, Name=@"dailyHalf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.DailyHalfDataMsg> dailyHalf {
            get { return _dailyHalf; }
        }
  
        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.DailyDoubleDataMsg> _dailydouble = new global::System.Collections.Generic.List<global::selvavel.proto.message.DailyDoubleDataMsg>();
        [global::ProtoBuf.ProtoMember(12, Name=@"dailydouble", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.DailyDoubleDataMsg> dailydouble {
            get { return _dailydouble; }
        }
  
        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.BoxDataMsg> _box = new global::System.Collections.Generic.List<global::selvavel.proto.message.BoxDataMsg>();
        [global::ProtoBuf.ProtoMember(13, Name=@"box", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.BoxDataMsg> box {
            get { return _box; }
        }
  
        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.BoxAwardDataMsg> _boxAward = new global::System.Collections.Generic.List<global::selvavel.proto.message.BoxAwardDataMsg>();
        [global::ProtoBuf.ProtoMember(14, Name=@"boxAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.BoxAwardDataMsg> boxAward {
            get { return _boxAward; }
        }
  
        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.BaseIndianaDataMsg> _indiana = new global::System.Collections.Generic.List<global::selvavel.proto.message.BaseIndianaDataMsg>();
        [global::ProtoBuf.ProtoMember(15, Name=@"indiana", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.BaseIndianaDataMsg> indiana {
            get { return _indiana; }
        }

        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.BaseNewConsumeDataMsg> _newConsume = new global::System.Collections.Generic.List<global::selvavel.proto.message.BaseNewConsumeDataMsg>();
        [global::ProtoBuf.ProtoMember(16, Name=@"newConsume", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.BaseNewConsumeDataMsg> newConsume {
            get { return _newConsume; }
        }

        /// <summary>
        /// Tag 17 is the highest in use. A new field needs an unused tag such as 18, because
        /// reusing a retired number would make older payloads decode into the wrong list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::selvavel.proto.message.BaseDialyDrawDataMsg> _dialyDraw = new global::System.Collections.Generic.List<global::selvavel.proto.message.BaseDialyDrawDataMsg>();
        [global::ProtoBuf.ProtoMember(17, Name=@"dialyDraw", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::selvavel.proto.message.BaseDialyDrawDataMsg> dialyDraw {
            get { return _dialyDraw; }
        }

        /// <summary>
        /// protobuf-net calls this explicit IExtensible implementation while reading and writing.
        /// With createIfMissing true it allocates storage on first use for unrecognized fields, and
        /// with false it returns whatever is stored, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// The call above fills this lazily through the ref parameter, and it stays null for
        /// payloads that contain only known tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
    }
}

#pragma warning restore 1591
