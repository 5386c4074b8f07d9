/*
 * Request message holding one int, heroCollectionId, under tag 1. protobuf-net writes it as a
 * varint and leaves it out when it is zero, so a zero id and a missing id read back the same.
 */
namespace selvavel.proto.message
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="ReqHeroCollectionActivityMsg")]
    public class ReqHeroCollectionActivityMsg : IExtensible
    {
        private int _heroCollectionId;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// An id of 5 encodes as the two bytes 08 05: the key for tag 1 as a varint, then the
        /// value.
        /// </summary>
        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="heroCollectionId", DataFormat=DataFormat.TwosComplement)]
        public int heroCollectionId
        {
            get
            {
                return this._heroCollectionId;
            }
            set
            {
                this._heroCollectionId = value;
            }
        }
    }
}
