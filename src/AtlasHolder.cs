using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The atlas list (Resources "AtlasScripTable"): one atlas name per entry.
/// </summary>
[Serializable]
public class AtlasHolder : ScriptableObject
{
	public List<string> content;
}
