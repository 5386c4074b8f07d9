using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sound list (Resources "AudioScriptTable"): one entry per clip to download, by name.
/// </summary>
[Serializable]
public class AudioHolder : ScriptableObject
{
	[Serializable]
	public class AudioInfo
	{
		public string name;
	}

	public List<AudioInfo> content;
}
