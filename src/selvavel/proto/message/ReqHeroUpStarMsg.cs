/*
 * Request message with an int playerId at tag 1 and a long heroId at tag 2, encoded by
 * protobuf-net as varints that are skipped when zero.
 */
namespace selvavel.proto.message
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="ReqHeroUpStarMsg")]
    public class ReqHeroUpStarMsg : IExtensible
    {
        private int _playerId;
        private long _heroId;
        /// <summary>
        /// Created on demand by GetExtensionObject to hold tags this class does not declare.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="playerId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        /// <summary>
        /// A heroId of 300 is written as key byte 10 followed by AC 02. A heroId of 0 writes
        /// nothing.
        /// </summary>
        [DefaultValue((long) 0L), ProtoMember(2, IsRequired=false, Name="heroId", DataFormat=DataFormat.TwosComplement)]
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
