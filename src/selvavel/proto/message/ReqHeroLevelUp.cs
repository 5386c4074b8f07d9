/*
 * Request message with four optional varint fields under tags 1 to 4: a long herouId and three
 * ints, uId, num and isOnekey. protobuf-net writes a field only when it differs from zero, so a
 * message with every field zero serializes empty. Unknown tags read from the wire are held in the
 * extension object.
 */
namespace selvavel.proto.message
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="ReqHeroLevelUp")]
    public class ReqHeroLevelUp : IExtensible
    {
        private long _herouId;
        private int _uId;
        private int _num;
        private int _isOnekey;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue((long) 0L), ProtoMember(1, IsRequired=false, Name="herouId", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(2, IsRequired=false, Name="uId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int uId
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

        /// <summary>
        /// Under TwosComplement a negative num is sign-extended to 64 bits and costs ten bytes on
        /// the wire, while values from 0 to 127 take one.
        /// </summary>
        [DefaultValue(0), ProtoMember(3, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
        public int num
        {
            get
            {
                return this._num;
            }
            set
            {
                this._num = value;
            }
        }

        /// <summary>
        /// isOnekey is an int, not a bool. The code sets no range on it, and zero is both its
        /// default and a value that is never written.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="isOnekey", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
