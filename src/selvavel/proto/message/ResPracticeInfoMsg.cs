/*
 * Protobuf-net contract for a response holding an integer, type, at field 1 and a repeated
 * PracticeHeroInfoMsg list at field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPracticeInfoMsg")]
	public class ResPracticeInfoMsg : IExtensible
	{
		
		private IExtension extensionObject;
		private readonly List<PracticeHeroInfoMsg> _practiceHeroInfos = new List<PracticeHeroInfoMsg>();
		private int _type;
		/// <summary>
		/// Declared before type but tagged 2. Tag numbers, not source order, set the wire layout,
		/// so reordering members here changes nothing on the wire while changing the numbers does.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"practiceHeroInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PracticeHeroInfoMsg> practiceHeroInfos
		{
			get { return _practiceHeroInfos; }
		}
  
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
	    public ResPracticeInfoMsg() {}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
