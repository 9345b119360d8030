using System;
using System.Collections.Generic;

/// <summary>
/// Represents a folder structure in the native device
/// </summary>
[Serializable]
public class LocalFileStructure {
	/// <summary>
	/// Device folder listing.
	/// </summary>
	public List<String> files;
	public List<String> folders;
}
