using System;

/// <summary>
/// Represents a file in the service
/// </summary>
[Serializable]
public class DataFile {
	/// <summary>
	/// Service file metadata, with an optional local path.
	/// </summary>
	public String name;
	public String url;
	public int size;
	public long lastmodified;
	public String localpath;
}
