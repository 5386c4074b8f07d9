/*
 * Describes one hero as a protobuf-net message of 38 optional fields, numbered 1 to 38 with no
 * gaps. The fields are int, long and float scalars, two repeated SkillInfoMsg lists, and the
 * nested ResHeroNextAttributeMsg and SoulMarkInfo messages. Integers are written as varints, and
 * the three floats, attackFrequency, attackDis and defAbility, as fixed four-byte values. Any
 * scalar equal to zero and any null nested message is left out of the output. The two lists belong
 * to the instance and are filled in place during reading, and unrecognized tags are kept in the
 * extension object so they are written back out.
 */
namespace selvavel.proto.message
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="HeroInfoMsg")]
    public class HeroInfoMsg : IExtensible
    {
        /// <summary>
        /// Both skill lists are readonly and created with the object. protobuf-net adds decoded
        /// entries to them, so reusing an instance for a second read appends to what the first read
        /// left.
        /// </summary>
        private readonly List<SkillInfoMsg> _heroSkillInfo = new List<SkillInfoMsg>();
        /// <summary>
        /// Kept apart from _heroSkillInfo on the wire only by its tag, 34 against 19. The element
        /// type is the same, so swapping the tags would move entries between the lists without any
        /// error.
        /// </summary>
        private readonly List<SkillInfoMsg> _heroInbornSkillInfo = new List<SkillInfoMsg>();
        /// <summary>
        /// heroId is an int while uId is a long; they are separate fields at tags 1 and 2.
        /// </summary>
        private int _heroId;
        private long _uId;
        private int _level;
        private int _inLine;
        private long _exp;
        private int _star;
        private int _life;
        private int _attack;
        private int _armor;
        private int _arpLv;
        private int _hitLv;
        private int _dodgeLv;
        private int _criticaLv;
        private int _criticalEffectLv;
        private int _parryLv;
        private float _attackFrequency;
        private int _dps;
        private int _restore;
        private int _quality;
        private int _position;
        private float _attackDis;
        private int _moveSpeed;
        private int _hurtRefelectLv;
        private int _hitRestore;
        private int _attackSpeedLv;
        private int _resilienceLv;
        private int _combatPower;
        private float _defAbility;
        private int _otcSkill;
        private int _otcSkillUp;
        private int _type;
        private ResHeroNextAttributeMsg _nextStar;
        private int _halosId;
        private int _halosLv;
        private int _useType;
        private SoulMarkInfo _soulMarkInfo;
        /// <summary>
        /// Holds tags unknown to this class between a read and a later write, so a hero record with
        /// extra fields keeps them when this instance is serialized again.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Defers to Extensible.GetExtensionObject, which takes the field by ref so it can store a
        /// newly created extension there. With createIfMissing false it returns the current field,
        /// which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// heroId 300 encodes as 08 AC 02: key byte 08 for tag 1 as a varint, then 300 split into
        /// the 7-bit groups 0101100 and 10, low group first with its high bit set.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="heroId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        [ProtoMember(3, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="inLine", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int inLine
        {
            get
            {
                return this._inLine;
            }
            set
            {
                this._inLine = value;
            }
        }

        /// <summary>
        /// A 64-bit varint: 1,000,000 takes three bytes, the largest positive long takes nine, and
        /// a negative value takes ten.
        /// </summary>
        [DefaultValue((long) 0L), ProtoMember(5, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
        public long exp
        {
            get
            {
                return this._exp;
            }
            set
            {
                this._exp = value;
            }
        }

        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="star", DataFormat=DataFormat.TwosComplement)]
        public int star
        {
            get
            {
                return this._star;
            }
            set
            {
                this._star = value;
            }
        }

        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="life", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0), ProtoMember(8, IsRequired=false, Name="attack", DataFormat=DataFormat.TwosComplement)]
        public int attack
        {
            get
            {
                return this._attack;
            }
            set
            {
                this._attack = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="armor", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int armor
        {
            get
            {
                return this._armor;
            }
            set
            {
                this._armor = value;
            }
        }

        [DefaultValue(0), ProtoMember(10, IsRequired=false, Name="arpLv", DataFormat=DataFormat.TwosComplement)]
        public int arpLv
        {
            get
            {
                return this._arpLv;
            }
            set
            {
                this._arpLv = value;
            }
        }

        [ProtoMember(11, IsRequired=false, Name="hitLv", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int hitLv
        {
            get
            {
                return this._hitLv;
            }
            set
            {
                this._hitLv = value;
            }
        }

        [DefaultValue(0), ProtoMember(12, IsRequired=false, Name="dodgeLv", DataFormat=DataFormat.TwosComplement)]
        public int dodgeLv
        {
            get
            {
                return this._dodgeLv;
            }
            set
            {
                this._dodgeLv = value;
            }
        }

        [ProtoMember(13, IsRequired=false, Name="criticaLv", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int criticaLv
        {
            get
            {
                return this._criticaLv;
            }
            set
            {
                this._criticaLv = value;
            }
        }

        [DefaultValue(0), ProtoMember(14, IsRequired=false, Name="criticalEffectLv", DataFormat=DataFormat.TwosComplement)]
        public int criticalEffectLv
        {
            get
            {
                return this._criticalEffectLv;
            }
            set
            {
                this._criticalEffectLv = value;
            }
        }

        [DefaultValue(0), ProtoMember(15, IsRequired=false, Name="parryLv", DataFormat=DataFormat.TwosComplement)]
        public int parryLv
        {
            get
            {
                return this._parryLv;
            }
            set
            {
                this._parryLv = value;
            }
        }

        /// <summary>
        /// Tag 16 is the first tag with a two-byte key: (16 &lt;&lt; 3) | 5 = 133, sent as 85 01.
        /// Four little-endian bytes follow, so 1.5 goes out as 00 00 C0 3F.
        /// </summary>
        [DefaultValue(0f), ProtoMember(0x10, IsRequired=false, Name="attackFrequency", DataFormat=DataFormat.FixedSize)]
        public float attackFrequency
        {
            get
            {
                return this._attackFrequency;
            }
            set
            {
                this._attackFrequency = value;
            }
        }

        [DefaultValue(0), ProtoMember(0x11, IsRequired=false, Name="dps", DataFormat=DataFormat.TwosComplement)]
        public int dps
        {
            get
            {
                return this._dps;
            }
            set
            {
                this._dps = value;
            }
        }

        [DefaultValue(0), ProtoMember(0x12, IsRequired=false, Name="restore", DataFormat=DataFormat.TwosComplement)]
        public int restore
        {
            get
            {
                return this._restore;
            }
            set
            {
                this._restore = value;
            }
        }

        /// <summary>
        /// Each SkillInfoMsg goes out as its own length-prefixed tag 19 record, in list order, and
        /// is read back in that order. The field is not packed, since its elements are messages.
        /// </summary>
        [ProtoMember(0x13, Name="heroSkillInfo", DataFormat=DataFormat.Default)]
        public List<SkillInfoMsg> heroSkillInfo
        {
            get
            {
                return this._heroSkillInfo;
            }
        }

        /// <summary>
        /// Tag 20 is written in decimal among hex tags; 0x13 is 19 and 0x15 is 21, so the numbering
        /// runs unbroken.
        /// </summary>
        [DefaultValue(0), ProtoMember(20, IsRequired=false, Name="quality", DataFormat=DataFormat.TwosComplement)]
        public int quality
        {
            get
            {
                return this._quality;
            }
            set
            {
                this._quality = value;
            }
        }

        [ProtoMember(0x15, IsRequired=false, Name="position", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
            }
        }

        /// <summary>
        /// Uses the same fixed four-byte float layout as attackFrequency, under tag 22. A zero
        /// value is not sent.
        /// </summary>
        [DefaultValue(0f), ProtoMember(0x16, IsRequired=false, Name="attackDis", DataFormat=DataFormat.FixedSize)]
        public float attackDis
        {
            get
            {
                return this._attackDis;
            }
            set
            {
                this._attackDis = value;
            }
        }

        [DefaultValue(0), ProtoMember(0x17, IsRequired=false, Name="moveSpeed", DataFormat=DataFormat.TwosComplement)]
        public int moveSpeed
        {
            get
            {
                return this._moveSpeed;
            }
            set
            {
                this._moveSpeed = value;
            }
        }

        /// <summary>
        /// Tag 24, hex 0x18. Like every tag from 16 up, its key takes two bytes, so each of these
        /// fields costs one byte more than fields with tags 1 to 15.
        /// </summary>
        [DefaultValue(0), ProtoMember(0x18, IsRequired=false, Name="hurtRefelectLv", DataFormat=DataFormat.TwosComplement)]
        public int hurtRefelectLv
        {
            get
            {
                return this._hurtRefelectLv;
            }
            set
            {
                this._hurtRefelectLv = value;
            }
        }

        [DefaultValue(0), ProtoMember(0x19, IsRequired=false, Name="hitRestore", DataFormat=DataFormat.TwosComplement)]
        public int hitRestore
        {
            get
            {
                return this._hitRestore;
            }
            set
            {
                this._hitRestore = value;
            }
        }

        [DefaultValue(0), ProtoMember(0x1a, IsRequired=false, Name="attackSpeedLv", DataFormat=DataFormat.TwosComplement)]
        public int attackSpeedLv
        {
            get
            {
                return this._attackSpeedLv;
            }
            set
            {
                this._attackSpeedLv = value;
            }
        }

        [ProtoMember(0x1b, IsRequired=false, Name="resilienceLv", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int resilienceLv
        {
            get
            {
                return this._resilienceLv;
            }
            set
            {
                this._resilienceLv = value;
            }
        }

        /// <summary>
        /// An int, so it cannot exceed 2,147,483,647. That largest positive value encodes as five
        /// varint bytes.
        /// </summary>
        [DefaultValue(0), ProtoMember(0x1c, IsRequired=false, Name="combatPower", DataFormat=DataFormat.TwosComplement)]
        public int combatPower
        {
            get
            {
                return this._combatPower;
            }
            set
            {
                this._combatPower = value;
            }
        }

        /// <summary>
        /// The third and last float. Tag 29 with wire type 5 gives the key (29 &lt;&lt; 3) | 5 =
        /// 237, sent as ED 01.
        /// </summary>
        [ProtoMember(0x1d, IsRequired=false, Name="defAbility", DataFormat=DataFormat.FixedSize), DefaultValue(0f)]
        public float defAbility
        {
            get
            {
                return this._defAbility;
            }
            set
            {
                this._defAbility = value;
            }
        }

        /// <summary>
        /// otcSkill and otcSkillUp are separate ints at tags 30 and 31; nothing in this class ties
        /// one to the other.
        /// </summary>
        [ProtoMember(30, IsRequired=false, Name="otcSkill", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int otcSkill
        {
            get
            {
                return this._otcSkill;
            }
            set
            {
                this._otcSkill = value;
            }
        }

        [ProtoMember(0x1f, IsRequired=false, Name="otcSkillUp", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int otcSkillUp
        {
            get
            {
                return this._otcSkillUp;
            }
            set
            {
                this._otcSkillUp = value;
            }
        }

        /// <summary>
        /// Shares its name with ResHerosListMsg.type, but it is a field of this message at tag 32.
        /// </summary>
        [ProtoMember(0x20, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        /// <summary>
        /// A nested ResHeroNextAttributeMsg, written length-delimited at tag 33 only when not null.
        /// After reading it stays null if the sender left it out, so callers must check before use.
        /// </summary>
        [ProtoMember(0x21, IsRequired=false, Name="nextStar", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public ResHeroNextAttributeMsg nextStar
        {
            get
            {
                return this._nextStar;
            }
            set
            {
                this._nextStar = value;
            }
        }

        /// <summary>
        /// Second skill list, at tag 34. It is read and written the same way as heroSkillInfo but
        /// kept separate, and an empty list sends no bytes.
        /// </summary>
        [ProtoMember(0x22, Name="heroInbornSkillInfo", DataFormat=DataFormat.Default)]
        public List<SkillInfoMsg> heroInbornSkillInfo
        {
            get
            {
                return this._heroInbornSkillInfo;
            }
        }

        /// <summary>
        /// halosId and halosLv are independent ints. A zero in either is not written, so a receiver
        /// cannot tell zero from a field the sender never set.
        /// </summary>
        [ProtoMember(0x23, IsRequired=false, Name="halosId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int halosId
        {
            get
            {
                return this._halosId;
            }
            set
            {
                this._halosId = value;
            }
        }

        [ProtoMember(0x24, IsRequired=false, Name="halosLv", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int halosLv
        {
            get
            {
                return this._halosLv;
            }
            set
            {
                this._halosLv = value;
            }
        }

        /// <summary>
        /// Has the same name and int type as useType in HeroStateMsg, but there it sits at tag 3
        /// and here at tag 37, so the two messages do not share a wire layout.
        /// </summary>
        [ProtoMember(0x25, IsRequired=false, Name="useType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        /// <summary>
        /// The last field, tag 38. The nested SoulMarkInfo is sent only when set and is null after
        /// reading when absent.
        /// </summary>
        [DefaultValue((string) null), ProtoMember(0x26, IsRequired=false, Name="soulMarkInfo", DataFormat=DataFormat.Default)]
        public SoulMarkInfo soulMarkInfo
        {
            get
            {
                return this._soulMarkInfo;
            }
            set
            {
                this._soulMarkInfo = value;
            }
        }
    }
}
