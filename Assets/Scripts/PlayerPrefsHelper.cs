/*
 * Persists the local file index and an experiences description in PlayerPrefs, storing the index
 * as a JSON array and rebuilding it as a dictionary keyed by each file's LocalPath.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class PlayerPrefsHelper
{
	private const string FIELD_LOCALFILES									= "localfiles";
	private const string FIELD_EXPERIENCES_DESCRIPTION						= "experiencesdescription";
	private const string FIELD_LANSATO_EXPERIENCES_DESCRIPTOR				= "innovaexperiencesdescriptor";

	public PlayerPrefsHelper ()
	{
	}

	public static Dictionary<string, LocalFile> GetLocalFiles()
	{
		Dictionary<string, LocalFile> localFiles = new Dictionary<string, LocalFile> ();
		List<LocalFile> localFilesList = new List<LocalFile>();
		String localFilesJson = null;

		if (PlayerPrefs.HasKey (FIELD_LOCALFILES)) {

			localFilesJson = PlayerPrefs.GetString(FIELD_LOCALFILES);
		}

		if (localFilesJson != null) {

			JSONObject localFilesJsonObject = new JSONObject (localFilesJson);
		
			localFilesList = LocalFile.FromJsonArray (localFilesJsonObject);

			// ToDictionary throws if two entries share a LocalPath; an absent key leaves the
			// dictionary empty.
			localFiles = localFilesList.ToDictionary(lf => lf.LocalPath);
		}
		
		return localFiles;
	}

	public static void SetLocalFiles(Dictionary<string, LocalFile> localFilesDic)
	{
		List<LocalFile> localFilesList = new List<LocalFile> ();

		// Only the values are stored; keys are rebuilt from LocalPath on load, so a key that
		// differs from its entry's LocalPath is lost.
		foreach (var lf in localFilesDic.Values)
			localFilesList.Add (lf);

		JSONObject localFilesJsonObject = LocalFile.ToJsonArray (localFilesList);
		
		PlayerPrefs.DeleteKey (FIELD_LOCALFILES);
		PlayerPrefs.SetString (FIELD_LOCALFILES, localFilesJsonObject.Print());
		// Save writes pending PlayerPrefs to disk now rather than waiting for a normal quit.
		PlayerPrefs.Save ();
	}

	public static string GetBOExperiencesDescription()
	{
		String experiencesDescriptorJson = null;
		
		// Returns null, not an empty string, when nothing has been stored yet.
		if (PlayerPrefs.HasKey (FIELD_EXPERIENCES_DESCRIPTION)) {
			
			experiencesDescriptorJson = PlayerPrefs.GetString(FIELD_EXPERIENCES_DESCRIPTION);

		}
		
		return experiencesDescriptorJson;
	}

	public static void SetBOExperiencesDescription(string experiencesDescription)
	{
		PlayerPrefs.SetString(FIELD_EXPERIENCES_DESCRIPTION, experiencesDescription);
		PlayerPrefs.Save ();
	}

}
