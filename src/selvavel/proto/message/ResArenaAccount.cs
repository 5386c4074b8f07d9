/*
 * Carries a protobuf reply of six int fields on tags 1 to 6: playerId, score, reputation,
 * currentRank, extraReputation and extraScore. Each value is stored as set and the class computes
 * nothing, so score and extraScore stay separate and any total is left to the reader. Fields left
 * at 0 are not written.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace selvavel.proto.message
{
    [Serializable,ProtoContract(Name=@"ResArenaAccount")]
    public class ResArenaAccount : ProtoBuf.IExtensible
    {
        private int _playerId;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = DataFormat.TwosComplement)]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private int _score;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        private int _reputation;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"reputation", DataFormat = DataFormat.TwosComplement)]
        public int reputation
        {
            get { return _reputation; }
            set { _reputation = value; }
        }
        private int _currentRank;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"currentRank", DataFormat = DataFormat.TwosComplement)]
        public int currentRank
        {
            get { return _currentRank; }
            set { _currentRank = value; }
        }
        private int _extraReputation;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name=@"extraReputation", DataFormat = DataFormat.TwosComplement)]
        public int extraReputation
        {
            get { return _extraReputation; }
            set { _extraReputation = value; }
        }
        private int _extraScore;
        /// <summary>
        /// A negative extra value such as -5 is legal for this int but takes ten bytes, because
        /// TwosComplement sign-extends negatives to 64 bits before varint encoding.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name=@"extraScore", DataFormat = DataFormat.TwosComplement)]
        public int extraScore
        {
            get { return _extraScore; }
            set { _extraScore = value; }
        }
        /// <summary>
        /// Created only when asked for, this holder keeps wire fields with tags outside 1 to 6, so
        /// they are not lost when the object is sent again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
