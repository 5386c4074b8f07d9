/*
 * Response to a skill upgrade request, serialized by protobuf-net under tags 1 to 7. It carries an
 * int result, the long herouId, a repeated list of SkillInfoMsg, and four ints: skillType,
 * skillPoint, cdTime and costMoney. Scalars are written as varints and skipped when zero; each
 * list item is written as its own length-delimited tag 3 entry. Callers fill and read skillList in
 * place, since the property has no setter.
 */
namespace selvavel.proto.message
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="ResHeroSkillUpMsg")]
    public class ResHeroSkillUpMsg : IExtensible
    {
        /// <summary>
        /// Allocated once and never replaced. Deserializing into an instance that already holds
        /// items appends the decoded ones after them rather than clearing the list.
        /// </summary>
        private readonly List<SkillInfoMsg> _skillList = new List<SkillInfoMsg>();
        private int _result;
        private long _herouId;
        private int _skillType;
        private int _skillPoint;
        private int _cdTime;
        private int _costMoney;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        [DefaultValue((long) 0L), ProtoMember(2, IsRequired=false, Name="herouId", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// Tag 3 sits between herouId and skillType although the field is declared first. On the
        /// wire only tag numbers identify fields, so moving declarations changes nothing, while
        /// renumbering a tag stops it matching the other side.
        /// </summary>
        [ProtoMember(3, Name="skillList", DataFormat=DataFormat.Default)]
        public List<SkillInfoMsg> skillList
        {
            get
            {
                return this._skillList;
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

        [ProtoMember(5, IsRequired=false, Name="skillPoint", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int skillPoint
        {
            get
            {
                return this._skillPoint;
            }
            set
            {
                this._skillPoint = value;
            }
        }

        /// <summary>
        /// cdTime is a plain int with no unit fixed by this class. Values up to 127 encode in one
        /// varint byte, and values up to 16383 in two.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="cdTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int cdTime
        {
            get
            {
                return this._cdTime;
            }
            set
            {
                this._cdTime = value;
            }
        }

        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="costMoney", DataFormat=DataFormat.TwosComplement)]
        public int costMoney
        {
            get
            {
                return this._costMoney;
            }
            set
            {
                this._costMoney = value;
            }
        }
    }
}
