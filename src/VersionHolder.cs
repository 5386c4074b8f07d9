/*
 * Stores a list of entries, each a name and a modify time, along with a file size; Init sets both
 * fields and returns the same instance for chaining.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class VersionHolder : ScriptableObject
{
	[Serializable]
	public class XmlVersion
	{
		public string name;
		public string modifyTime;
	}

	public List<XmlVersion> content;
	public int fileSize;

	public VersionHolder (List<XmlVersion> content, int size)
	{
		this.content = content;
		fileSize = size;
	}

	public VersionHolder Init (List<XmlVersion> content, int size)
	{
		fileSize = size;
		this.content = content;
		return this;
	}
}
