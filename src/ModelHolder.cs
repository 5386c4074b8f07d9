using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The model bundle list: per bundle its name, the time it last changed and the models it holds.
/// </summary>
[Serializable]
public class ModelHolder : ScriptableObject
{
	[Serializable]
	public class ModelInfo
	{
		public string Name;
		public string ModifyTime;
		public List<string> ModelName;
	}

	public List<ModelInfo> content;
}
