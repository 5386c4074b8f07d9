/*
 * Holds a hero's state as a protobuf-net message of three optional varint fields: heroId and
 * useType as ints, uId as a long, under tags 1 to 3. A value equal to zero is not written, so an
 * all-zero instance serializes to no bytes. Tags this class does not declare are kept in the
 * extension object.
 */
namespace selvavel.proto.message
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="HeroStateMsg")]
    public class HeroStateMsg : IExtensible
    {
        private int _heroId;
        private long _uId;
        private int _useType;
        /// <summary>
        /// Created on demand to keep unknown tags read from the wire; it stays null until
        /// GetExtensionObject is called with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="heroId", DataFormat=DataFormat.TwosComplement)]
        public int heroId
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

        [ProtoMember(2, IsRequired=false, Name="uId", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public long uId
        {
            get
            {
                return this._uId;
            }
            set
            {
                this._uId = value;
            }
        }

        [DefaultValue(0), ProtoMember(3, IsRequired=false, Name="useType", DataFormat=DataFormat.TwosComplement)]
        public int useType
        {
            get
            {
                return this._useType;
            }
            set
            {
                this._useType = value;
            }
        }
    }
}
