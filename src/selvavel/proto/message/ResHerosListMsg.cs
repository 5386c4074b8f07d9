/*
 * Response message holding a repeated list of HeroInfoMsg at tag 1 and an int type at tag 2,
 * serialized by protobuf-net.
 */
namespace selvavel.proto.message
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="ResHerosListMsg")]
    public class ResHerosListMsg : IExtensible
    {
        /// <summary>
        /// Read-only and allocated up front, so a decoded message always has a list to iterate.
        /// Each HeroInfoMsg is written as a separate length-delimited tag 1 record, and a list with
        /// no items writes none.
        /// </summary>
        private readonly List<HeroInfoMsg> _heroList = new List<HeroInfoMsg>();
        private int _type;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name="heroList", DataFormat=DataFormat.Default)]
        public List<HeroInfoMsg> heroList
        {
            get
            {
                return this._heroList;
            }
        }

        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
    }
}
