/*
 * Protobuf-net contract for a request that carries one nested PracticeHeroInfoMsg as the
 * length-delimited field 1. It is a single value, not a list, despite the plural name.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace selvavel.proto.message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqPracticeMsg")]
    public class ReqPracticeMsg : IExtensible
    {
		
		/// <summary>
		/// Null until set. A null value is not written, and a message without field 1 leaves it
		/// null after deserializing.
		/// </summary>
		private PracticeHeroInfoMsg _practiceHeroInfos;
		[global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"practiceHeroInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PracticeHeroInfoMsg practiceHeroInfos {
            get { return _practiceHeroInfos; }
            set { _practiceHeroInfos = value; }
        }
		private IExtension extensionObject;
  
		
	    public ReqPracticeMsg() {}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
