/*
 * Serializable marker: an id, a codes string, and content groups.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class ARMarker {
	public int id;
	public string codes;
	public List<ContentGroup> contentgroups;
}
