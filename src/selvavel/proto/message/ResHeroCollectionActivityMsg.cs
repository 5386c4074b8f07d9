/*
 * Response message carrying a single int, result, under tag 1. protobuf-net writes it as a varint
 * only when it is non-zero, so a zero result arrives as an empty message.
 */
namespace selvavel.proto.message
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="ResHeroCollectionActivityMsg")]
    public class ResHeroCollectionActivityMsg : IExtensible
    {
        /// <summary>
        /// Any int is accepted. A negative result is sign-extended and takes ten bytes on the wire.
        /// </summary>
        private int _result;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.TwosComplement)]
        public int result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
    }
}
