/*
 * Static wrappers over System.IO that check, create, list, write, read and delete files and
 * folders, most returning a bool by re-checking the disk after acting. Single-folder listings
 * return an empty list for a missing folder, while the recursive ones let Directory throw.
 * CleanUpDirectoryRecursively empties a tree bottom-up but keeps Application.persistentDataPath
 * itself.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

public static class FileSystemHelper
{
	public static bool CheckIfFileExists(string path)
	{
		bool ToReturn=false;

		if (System.IO.File.Exists(path))
		{
			ToReturn=true;
		}

		return ToReturn;
	}

	/// <summary>
	/// True when the file's last write time in UTC is earlier than date, read as milliseconds after
	/// 1970-01-01 00:00; equal times give false here and in IsFileOlder.
	/// </summary>
	public static bool IsFileNewer(string filePath, long date)
	{
		bool ToReturn=false;

		DateTime dtDateUTC = File.GetLastWriteTimeUtc(filePath);
		var dt = new DateTime(1970, 1, 1, 0, 0, 0).AddMilliseconds(date);
		if (DateTime.Compare(dtDateUTC, dt) < 0)
		{
			ToReturn=true;
		}

		return ToReturn;
	}

	public static bool IsFileOlder(string filePath, long date)
	{
		bool ToReturn=false;

		DateTime dtDateUTC = File.GetLastWriteTimeUtc(filePath);
		var dt = new DateTime(1970, 1, 1, 0, 0, 0).AddMilliseconds(date);
		// True only when the last write time is strictly later than the given instant.
		if (DateTime.Compare(dtDateUTC, dt) > 0)
		{
			ToReturn=true;
		}

		return ToReturn;
	}

	public static bool CheckIfDirectoryExists(string path)
	{
		bool ToReturn=false;
		
		if (System.IO.Directory.Exists(path))
		{
			ToReturn=true;
		}
		
		return ToReturn;
	}

	public static bool CreateDirectoryAtPath(string path)
	{
		if(!CheckIfDirectoryExists(path))
		{
			System.IO.Directory.CreateDirectory(path);
		}
		
		bool ToReturn=false;
		
		if (System.IO.Directory.Exists(path))
		{
			ToReturn=true;
		}
		
		return ToReturn;
	}

	public static bool SaveFileOnDisk(byte[] file, string path)
	{
		System.IO.File.WriteAllBytes(path, file);

		bool ToReturn=false;

		if (CheckIfFileExists(path))
		{
			ToReturn=true;
		}

		return ToReturn;
	}

	public static List<string> GetFilesOnThisFolder(string path)
	{
		string[] fileEntries = new string[0];
		
		if(System.IO.Directory.Exists(path))
		{
			fileEntries = System.IO.Directory.GetFiles(path);
		}
		
		return fileEntries.ToList();
	}

	public static List<string> GetFoldersOnThisFolder(string path)
	{
		string[] folderEntries = new string[0];
		
		if(System.IO.Directory.Exists(path))
		{
			folderEntries = System.IO.Directory.GetDirectories(path);
		}
		
		return folderEntries.ToList();
	}

	/// <summary>
	/// File.Delete does not throw for an absent file, so a missing path still yields true.
	/// </summary>
	public static bool DeleteFile(string path)
	{
		System.IO.File.Delete(path);

		bool ToReturn=false;

		if (!CheckIfFileExists(path))
		{
			ToReturn=true;
		}

		return ToReturn;
	}

	public static bool DeleteFolder(string path)
	{
		// This overload throws unless the folder is empty, so its contents must be removed first.
		System.IO.Directory.Delete(path);
		bool ToReturn=false;
		
		if (!CheckIfDirectoryExists(path))
		{
			ToReturn=true;
		}
		
		return ToReturn;
	}

	public static List<string> GetAllFoldersUnderPath (string path)
	{
		return System.IO.Directory.GetDirectories(path, "*", SearchOption.AllDirectories).ToList();
	}

	public static void CleanUpDirectoryRecursively (string dir)
	{
		string[] fileEntries = Directory.GetFiles(dir);

		if (fileEntries.Length > 0) {
			foreach (string file in fileEntries) {
				File.Delete (file);
			}
		}

		var folders = Directory.GetDirectories (dir).ToList ();

		while (folders.Count > 0) {

			// Each RemoveAt shifts the next entry into index i, which the loop then skips, so the
			// while loop repeats passes: for [A, B, C, D] they clean A and C, then B, then D.
			for (int i = 0; i < folders.Count; i++) {
				CleanUpDirectoryRecursively (folders [i]);
				folders.RemoveAt (i);
			}
		}

		//El directorio padre lo dejamos
		if (dir != Application.persistentDataPath) {
			// By now dir has no files or subfolders, so the non-recursive Delete succeeds.
			Directory.Delete (dir);
		}
	}

	public static LocalFileStructure GetLocalFileStructureUnderPath(string path)
	{
		LocalFileStructure lfs=new LocalFileStructure();

		lfs.folders=GetAllFoldersUnderPath(path);

		lfs.files = new List<string>();

		lfs.files.AddRange (GetFilesOnThisFolder(path));

		// Folders come at every depth from the recursive search, so this loop gathers files from
		// the whole tree without recursing itself.
		for(int i=0;i<lfs.folders.Count;i++)
		{
			lfs.files.AddRange(GetFilesOnThisFolder(lfs.folders[i]));
		}

		return lfs;
	}

	public static List<string> GetAllFilenamesOnThisFolder(string path)
	{
		// Returns bare names across all depths, so same-named files in different folders or with
		// different extensions repeat.
		return Directory.GetFiles(path, "*", SearchOption.AllDirectories).Select(f => Path.GetFileNameWithoutExtension(f)).ToList();
	}

	public static string GetFirstLineOfTextFromFile(string path)
	{
		string ToReturn=string.Empty;

		// ReadLine returns null for an empty file, so the result can be null.
		using (StreamReader readtext = new StreamReader(path))
		{
			ToReturn = readtext.ReadLine();
		}

		return ToReturn;
	}

	public static void CreateNewFileWithText(string path, List<string>lines)
	{
		System.IO.File.WriteAllLines(path,lines.ToArray());
	}
}
