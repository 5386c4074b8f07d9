/*
 * Protobuf-net contract for a response made of two repeated nested fields: RewardMsg entries at
 * field 1 and HeroRewardMsg entries at field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResAwardPracticeMsg")]
	public class ResAwardPracticeMsg : IExtensible
	{
		
		private IExtension extensionObject;
		/// <summary>
		/// Both lists are readonly and created up front, so they are never null and callers add to
		/// them rather than replace them. Deserializing appends each incoming element to the
		/// existing list.
		/// </summary>
		private readonly List<RewardMsg> _rewardMsg = new List<RewardMsg>();
		private readonly List<HeroRewardMsg> _heroRewardMsg = new List<HeroRewardMsg>();
		[global::ProtoBuf.ProtoMember(1, Name=@"rewardMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<RewardMsg> rewardMsg
		{
			get { return _rewardMsg; }
		}
  
		[global::ProtoBuf.ProtoMember(2, Name=@"heroRewardMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<HeroRewardMsg> heroRewardMsg
		{
			get { return _heroRewardMsg; }
		}

	    public ResAwardPracticeMsg() {}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
