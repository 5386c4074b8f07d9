/*
 * Request message with five optional varint fields under tags 1 to 5, serialized by protobuf-net:
 * playerId, herouId, skillId, skillType and isOnekey. Only herouId is a long; the rest are ints. A
 * field equal to zero is not written, so a receiver cannot tell an explicit zero from an absent
 * tag. Unrecognized tags survive a read and a later write through the extension object.
 */
namespace selvavel.proto.message
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="ReqHeroSkillUpMsg")]
    public class ReqHeroSkillUpMsg : IExtensible
    {
        private int _playerId;
        /// <summary>
        /// Held as a long, like herouId in ReqHeroLevelUp and ResHeroSkillUpMsg. Varint encoding
        /// keeps small values short; 1 still takes one byte.
        /// </summary>
        private long _herouId;
        private int _skillId;
        private int _skillType;
        private int _isOnekey;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="playerId", DataFormat=DataFormat.TwosComplement)]
        public int playerId
        {
            get
            {
                return this._playerId;
            }
            set
            {
                this._playerId = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="herouId", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public long herouId
        {
            get
            {
                return this._herouId;
            }
            set
            {
                this._herouId = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="skillId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int skillId
        {
            get
            {
                return this._skillId;
            }
            set
            {
                this._skillId = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="skillType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int skillType
        {
            get
            {
                return this._skillType;
            }
            set
            {
                this._skillType = value;
            }
        }

        /// <summary>
        /// An int-coded flag like isOnekey in ReqHeroLevelUp, but here it sits at tag 5 instead of
        /// tag 4. Tag numbers, not names, decide which field a byte stream fills.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="isOnekey", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int isOnekey
        {
            get
            {
                return this._isOnekey;
            }
            set
            {
                this._isOnekey = value;
            }
        }
    }
}
