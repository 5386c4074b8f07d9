/*
 * Carries four repeated nested messages over protobuf: hero entries on tag 1, army entries on tag
 * 2, position entries on tag 3 and otcSkill entries on tag 4. Each list is read-only and is
 * created with the object, so a reader never sees null, and deserialization appends into the
 * existing list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Xml.Serialization;

namespace selvavel.proto.message
{
    [Serializable, ProtoContract(Name = @"ArenaFightMsg")]
    public class ArenaFightMsg : ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list fields are readonly and have no setters, so callers fill them with Add or
        /// Clear. Merging a second payload into the same instance appends to the lists rather than
        /// replacing them.
        /// </summary>
        private readonly List<HeroFightInfoMsg> _heroList = new List<HeroFightInfoMsg>();
        private readonly List<ArmyFightInfoMsg> _armyList = new List<ArmyFightInfoMsg>();
        private readonly List<PositionMsg> _posList = new List<PositionMsg>();
        private readonly List<SkillInfoMsg> _otcSkillList = new List<SkillInfoMsg>();
        [ProtoMember(1, Name = @"heroList", DataFormat = DataFormat.Default)]
        public List<HeroFightInfoMsg> heroList
        {
            get { return _heroList; }
        }
        [ProtoMember(2, Name = @"armyList", DataFormat = DataFormat.Default)]
        public List<ArmyFightInfoMsg> armyList
        {
            get { return _armyList; }
        }
        [ProtoMember(3, Name = @"posList", DataFormat = DataFormat.Default)]
        public List<PositionMsg> posList
        {
            get { return _posList; }
        }
        [ProtoMember(4, Name = @"otcSkillList", DataFormat = DataFormat.Default)]
        public List<SkillInfoMsg> otcSkillList
        {
            get { return _otcSkillList; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
