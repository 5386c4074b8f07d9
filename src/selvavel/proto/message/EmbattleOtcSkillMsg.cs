/*
 * Describes one element of the otcSkillList in ReqEmbattleOtcSkillMsg as three optional varint
 * fields, id, site and heroId, numbered 1 to 3.
 */
namespace selvavel.proto.message
{
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name=@"EmbattleOtcSkillMsg")]
	public class EmbattleOtcSkillMsg : ProtoBuf.IExtensible
	{
		public EmbattleOtcSkillMsg() {}
		
		/// <summary>
		/// Each field has DefaultValue 0 and IsRequired false, so a message whose fields are all 0
		/// serializes to zero bytes and still deserializes to a fresh instance with all zeros.
		/// </summary>
		private int _id = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _site = default(int);
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"site", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int site
		{
			get { return _site; }
			set { _site = value; }
		}
		/// <summary>
		/// heroId uses field number 3. Renumbering any field here breaks compatibility with data
		/// already encoded under the old numbers.
		/// </summary>
		private int _heroId = default(int);
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heroId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
