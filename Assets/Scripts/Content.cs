/*
 * Serializable content entry with id, order, name, type and file list.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class Content {
	public int id;
	public int order;
	public String name;
	public String type;
	public List<DataFile> fs;
}
