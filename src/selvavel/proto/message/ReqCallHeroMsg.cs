/*
 * Request message naming a player and a hero, with an optional nested reqRecordNoviceProcessMsg,
 * serialized by protobuf-net under tags 1 to 3. The two ints are written as plain varints and
 * skipped when zero. The nested message is written length-delimited only when it is not null.
 */
namespace selvavel.proto.message
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [Serializable, ProtoContract(Name="ReqCallHeroMsg")]
    public class ReqCallHeroMsg : IExtensible
    {
        private int _playerId;
        private int _heroId;
        private reqRecordNoviceProcessMsg _noviceProcess;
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

        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="heroId", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// The null DefaultValue makes null the unset state, so a receiver that got no tag 3 finds
        /// null here and must test it before reading its members.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="noviceProcess", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public reqRecordNoviceProcessMsg noviceProcess
        {
            get
            {
                return this._noviceProcess;
            }
            set
            {
                this._noviceProcess = value;
            }
        }
    }
}
