/*
 * Serializable group: id, name, default flag, start/end date strings, contents and AR files.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class ContentGroup {
	public int id;
	public String name;
	public bool isDefault;
	public String startdate;
	public String enddate;
	public List<Content> contents;
	public List<DataFile> ar;
}
