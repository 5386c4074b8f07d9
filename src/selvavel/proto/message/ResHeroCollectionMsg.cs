/*
 * Response message holding a repeated list of HeroCollectionMsg entries at tag 1 and an int life
 * at tag 2, serialized by protobuf-net.
 */
namespace selvavel.proto.message
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="ResHeroCollectionMsg")]
    public class ResHeroCollectionMsg : IExtensible
    {
        /// <summary>
        /// The list is created with the object and has no setter, so protobuf-net fills it by
        /// adding each decoded tag 1 entry in wire order. An empty list writes nothing and reads
        /// back as empty, never null.
        /// </summary>
        private readonly List<HeroCollectionMsg> _list = new List<HeroCollectionMsg>();
        private int _life;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name="list", DataFormat=DataFormat.Default)]
        public List<HeroCollectionMsg> list
        {
            get
            {
                return this._list;
            }
        }

        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="life", DataFormat=DataFormat.TwosComplement)]
        public int life
        {
            get
            {
                return this._life;
            }
            set
            {
                this._life = value;
            }
        }
    }
}
