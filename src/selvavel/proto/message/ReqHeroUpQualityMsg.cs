/*
 * Request message pairing an int playerId at tag 1 with a long heroId at tag 2. protobuf-net
 * writes each as a varint and omits it when zero. The wire layout matches ReqHeroUpStarMsg; only
 * the contract name differs, and protobuf-net does not put that name into the bytes.
 */
namespace selvavel.proto.message
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="ReqHeroUpQualityMsg")]
    public class ReqHeroUpQualityMsg : IExtensible
    {
        private int _playerId;
        private long _heroId;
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

        [ProtoMember(2, IsRequired=false, Name="heroId", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public long heroId
        {
            get
            {
                return this._heroId;
            }
            set
            {
                this._heroId = value;
            }
        }
    }
}
