using System;
using System.Collections.Generic;

/// <summary>
/// Represents a folder structure in the service
/// </summary>
[Serializable]
public class BOServiceStructure {
	/// <summary>
	/// Folder listing from the service.
	/// </summary>
	public List<DataFile> dataFiles;
	public List<string> folders;
	public List<string> files;
}
