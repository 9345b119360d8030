using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

public class LansatoContentsReady : NRComponentBase
{
	public delegate void OnContentsAreReadyEvent();
	public event OnContentsAreReadyEvent OnContentsAreReady;

	public void RaiseContentsAreReady()
	{
		if (OnContentsAreReady != null)
		{
			OnContentsAreReady();
		}
	}

	public void Initialize(Dictionary<string, LocalFile> localFiles)
	{
		foreach (string key in localFiles.Keys)
		{
			if (localFiles[key].FileType == MediaContentType.WebLocal)
			{
				if (localFiles[key].IsDirty)
				{
					// Only web-page files that were changed since the last run are unpacked, into
					// the web-pages directory for that file's path.
					Decompress(localFiles[key].LocalPath, WebLocalHelper.GetWebPagesDirectory(localFiles[key].LocalPath), null, false);
				}
			}
		}

		RaiseContentsAreReady();
		// Ready is raised before the component unloads, so handlers run while it still exists.
		Unload();
	}
	/// <summary>
	/// This method uncompress specified file to directory. The files will be the same as they were compressed.
	/// </summary>
	/// <param name="source">File that will be uncompressed.</param>
	/// <param name="destinationDirectory">Directory where the file will be uncompressed to.</param>
	/// <param name="password">Optional password of the archive.</param>
	/// <param name="deleteOriginal">If true, the original file will be deleted.</param>
	/// <returns>True when the operation finishes.</returns>
	public bool Decompress(string source, string destinationDirectory, string password = null, bool deleteOriginal = false)
	{

		using (ZipInputStream s = new ZipInputStream(File.OpenRead(source)))
		{
			if (!string.IsNullOrEmpty(password))
			{
				s.Password = password;
			}

			ZipEntry theEntry = null;
			while ((theEntry = s.GetNextEntry()) != null)
			{
				string fileName = Path.GetFileName(theEntry.Name);
				// Entries whose name ends in a separator are directory entries and are skipped, as
				// is any entry with ".ini" in its name.
				if (!string.IsNullOrEmpty(fileName) && (theEntry.Name.IndexOf(".ini") < 0))
				{
					string targetFile = destinationDirectory + "/" + theEntry.Name;
					targetFile = targetFile.Replace("// ", "//");
					// Entries that would resolve outside the destination, for example names with
					// "../", are skipped.
					if (!IsInsideDirectory(targetFile, destinationDirectory))
					{
						continue;
					}
					// Parent directories are created on demand because directory entries are
					// skipped.
					string path = Path.GetDirectoryName(targetFile);
					if (!Directory.Exists(path))
					{
						Directory.CreateDirectory(path);
					}

					//Decompress file
					using (FileStream streamWriter = File.Create(targetFile))
					{
						int size = 2048;
						byte[] data = new byte[size];

						while (true)
						{
							// Read returns 0 at the end of the current entry, which ends this copy
							// loop.
							size = s.Read(data, 0, data.Length);
							if (size > 0)
							{
								streamWriter.Write(data, 0, size);
							}
							else
							{
								break;
							}
						}
					}

				}
			}

		}

		// Delete original file
		if (deleteOriginal)
		{
			// The archive is deleted only after its stream has been closed by the using block.
			File.Delete(source);
		}

		return true;
	}

	private static bool IsInsideDirectory(string targetFile, string destinationDirectory)
	{
		string basePath = Path.GetFullPath(destinationDirectory + "/");
		if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
		{
			// A trailing separator makes a sibling such as "dir2" fail the prefix test against
			// "dir".
			basePath += Path.DirectorySeparatorChar;
		}
		string fullPath = Path.GetFullPath(targetFile);
		return fullPath.StartsWith(basePath, StringComparison.Ordinal);
	}
}
